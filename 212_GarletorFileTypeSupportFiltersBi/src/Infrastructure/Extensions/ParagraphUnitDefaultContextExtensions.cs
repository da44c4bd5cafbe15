/*
 * Extension methods that read, write and test metadata on a paragraph unit's default context,
 * taken as the first entry of its Contexts list. Each metadata method goes through DefaultContext,
 * so a unit with no Contexts object, or with a null or empty list, throws
 * InvalidOperationException instead of returning a value.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Extensions
{
    internal static class ParagraphUnitDefaultContextExtensions
    {
        internal static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
        {
            var paragraphUnitProperties = paragraphUnit.Properties;
            if (paragraphUnitProperties.Contexts == null)
            {
                throw new InvalidOperationException("The paragraph unit supplied should always have Contexts properties defined!");
            }
            // Null and empty lists are both rejected here, so the read at index 0 below cannot go
            // out of range.
            if (paragraphUnitProperties.Contexts.Contexts == null || paragraphUnitProperties.Contexts.Contexts.Count == 0)
            {
                throw new InvalidOperationException("The paragraph unit supplied should always have a default ContextInfo defined at index 0!");
            }
            return paragraphUnitProperties.Contexts.Contexts[0];
        }

        internal static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            return paragraphUnit.DefaultContext().GetMetaData(metadataKey);
        }

        internal static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey, string metadataValue)
        {
            paragraphUnit.DefaultContext().SetMetaData(metadataKey, metadataValue);
        }

        /// <summary>
        /// Lets callers test for a key on the default context before reading it, with the same
        /// exceptions as the other methods.
        /// </summary>
        internal static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            return paragraphUnit.DefaultContext().MetaDataContainsKey(metadataKey);
        }

    }
}
