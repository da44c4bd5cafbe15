/*
 * Treats the first entry of a paragraph unit's context list as its default context, and offers
 * read, write and key-check access to that context's metadata. Every helper goes through
 * DefaultContext, so each one throws InvalidOperationException when the Contexts properties are
 * null or hold no entries, rather than falling back to some other value.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Infrastructure.Extensions
{
    internal static class ParagraphUnitDefaultContextExtensions
    {
        /// <summary>
        /// The paragraph unit's Properties must carry a non-empty Contexts list. Only index 0 is
        /// consulted, so any later contexts are ignored by all of these helpers.
        /// </summary>
        public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
        {
            var paragraphUnitProperties = paragraphUnit.Properties;

            if (paragraphUnitProperties.Contexts == null)
            {
                throw new InvalidOperationException("The paragraph unit supplied should always have Contexts properties defined!");
            }

            if (paragraphUnitProperties.Contexts.Contexts == null || paragraphUnitProperties.Contexts.Contexts.Count == 0)
            {
                throw new InvalidOperationException("The paragraph unit supplied should always have a default ContextInfo defined at index 0!");
            }

            return paragraphUnitProperties.Contexts.Contexts[0];
        }

        /// <summary>
        /// Returns whatever GetMetaData yields for the key on the default context.
        /// </summary>
        public static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            return paragraphUnit.DefaultContext().GetMetaData(metadataKey);
        }

        public static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey, string metadataValue)
        {
            paragraphUnit.DefaultContext().SetMetaData(metadataKey, metadataValue);
        }

        /// <summary>
        /// Lets callers check that a key exists before reading it through
        /// GetDefaultContextMetadata.
        /// </summary>
        public static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            return paragraphUnit.DefaultContext().MetaDataContainsKey(metadataKey);
        }
    }
}
