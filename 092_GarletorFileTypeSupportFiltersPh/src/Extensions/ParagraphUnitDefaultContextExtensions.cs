/*
 * Gives paragraph units shortcuts to their default context, the first entry in the unit's context
 * list, and to that context's metadata. DefaultContext checks that the list exists and is
 * non-empty, and throws InvalidOperationException if not. The three metadata helpers each call it
 * first, so they throw in the same cases.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;
namespace Garletor.FileTypeSupport.Filters.Photoshop.Extensions
{
    internal static class ParagraphUnitDefaultContextExtensions
    {
        public static Garletor.FileTypeSupport.Framework.NativeApi.IContextInfo DefaultContext(
          this IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.Properties.Contexts == null)
                throw new InvalidOperationException("The paragraph unit supplied should always have Contexts properties defined!");
            if (paragraphUnit.Properties.Contexts.Contexts == null || paragraphUnit.Properties.Contexts.Contexts.Count == 0)
                throw new InvalidOperationException("The paragraph unit supplied should always have a default ContextInfo defined at index 0!");
            // Index 0 is taken as the default, and these helpers ignore any further contexts in
            // the list.
            return paragraphUnit.Properties.Contexts.Contexts[0];
        }

        public static string GetDefaultContextMetadata(
          this IParagraphUnit paragraphUnit,
          string metadataKey) => paragraphUnit.DefaultContext().GetMetaData(metadataKey);

        public static void SetDefaultContextMetadata(
          this IParagraphUnit paragraphUnit,
          string metadataKey,
          string metadataValue) => paragraphUnit.DefaultContext().SetMetaData(metadataKey, metadataValue);

        public static bool DefaultContextContainsMetadata(
          this IParagraphUnit paragraphUnit,
          string metadataKey) => paragraphUnit.DefaultContext().MetaDataContainsKey(metadataKey);
    }
}
