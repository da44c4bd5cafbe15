using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions
{
    internal static class ParagraphUnitExtensions
    {
        /// <summary>
        /// The first context of the paragraph unit, where the parsers keep its metadata. A unit without contexts
        /// throws instead of being skipped.
        /// </summary>
        public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
        {
            var contexts = paragraphUnit.Properties.Contexts;
            if (contexts?.Contexts == null || contexts.Contexts.Count == 0)
            {
                throw new InvalidOperationException("The paragraph unit has no default context.");
            }

            return contexts.Contexts[0];
        }

        public static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            return paragraphUnit.DefaultContext().GetMetaData(metadataKey);
        }

        public static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey, string metadataValue)
        {
            paragraphUnit.DefaultContext().SetMetaData(metadataKey, metadataValue);
        }

        public static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            return paragraphUnit.DefaultContext().MetaDataContainsKey(metadataKey);
        }

        public static void AddContextInfo(this IParagraphUnit paragraphUnit, IContextInfo contextInfo)
        {
            paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
        }

        /// <summary>
        /// Replaces the structure of the paragraph unit.
        /// </summary>
        public static void AddStructureInfo(this IParagraphUnit paragraphUnit, IStructureInfo structureInfo)
        {
            paragraphUnit.Properties.Contexts.StructureInfo = structureInfo;
        }
    }
}
