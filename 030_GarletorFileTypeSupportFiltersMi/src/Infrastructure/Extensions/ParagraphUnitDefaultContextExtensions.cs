/*
 * Treats the first context of a paragraph unit as its default context and reads, writes, tests and
 * removes metadata on it. The metadata helpers go through DefaultContext, which throws
 * InvalidOperationException when Contexts is null or holds no entries, so the properties must
 * carry at least one context before any of them is called. Location values are stored as strings
 * under metadata keys and parsed back into integers.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class ParagraphUnitDefaultContextExtensions
    {
        public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
        {
	        return DefaultContext(paragraphUnit.Properties);
        }

        public static IContextInfo DefaultContext(this IParagraphUnitProperties paragraphUnitProperties)
        {
            if (paragraphUnitProperties.Contexts == null)
            {
                throw new InvalidOperationException("The paragraph unit supplied should always have Contexts properties defined!");
            }

            if (paragraphUnitProperties.Contexts.Contexts == null || paragraphUnitProperties.Contexts.Contexts.Count == 0)
            {
                throw new InvalidOperationException("The paragraph unit supplied should always have a default ContextInfo defined at index 0!");
            }

            // Index 0 is the default; these helpers ignore any further contexts.
            return paragraphUnitProperties.Contexts.Contexts[0];
        }

        public static void TransferContextInfo(this IParagraphUnitProperties sourceProperties, IParagraphUnitProperties destinationProperties)
        {
            // Clearing first leaves the destination with exactly the source contexts, in source
            // order, rather than appending to what it already had.
            destinationProperties.Contexts.Contexts.Clear();

            //transfer the original contexts across
            foreach (var context in sourceProperties.Contexts.Contexts)
            {
                destinationProperties.Contexts.Contexts.Add(context);
            }
        }

        public static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            // Only this getter accepts a null paragraph unit, returning an empty string; the other
            // helpers do not check for null.
            if (paragraphUnit == null) return string.Empty;

            var context = DefaultContext(paragraphUnit);
            return context.GetMetaData(metadataKey);
        }

        public static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey, string metadataValue)
        {
            var context = DefaultContext(paragraphUnit);
            context.SetMetaData(metadataKey, metadataValue);
        }

        public static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            var context = DefaultContext(paragraphUnit);
            return context.MetaDataContainsKey(metadataKey);
        }

        internal static void RemoveDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metaKey)
        {
            var context = DefaultContext(paragraphUnit);
            context.RemoveMetaData(metaKey);
        }

        public static int GetIntValueForDefaultContextMetaData(this IParagraphUnit paragraphUnit, string key)
        {
            var locationValue = paragraphUnit.GetDefaultContextMetadata(key);

            int result;
            // The parse result is ignored because a failed TryParse leaves result at 0: "42" gives
            // 42, while a non-numeric value such as "abc" gives 0.
            int.TryParse(locationValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        public static bool TryGetStartLocation(this IParagraphUnit paragraphUnit, out int value)
        {
            var startLocation = paragraphUnit.GetDefaultContextMetadata("StartsAt");
            // Returns false, with value 0, when the "StartsAt" entry is not an integer.
            return int.TryParse(startLocation, out value);
        }

        public static bool TryGetEndLocation(this IParagraphUnit paragraphUnit, out int value)
        {
            var endLocation = paragraphUnit.GetDefaultContextMetadata("EndsAt");
            // Mirrors TryGetStartLocation for the "EndsAt" key.
            return int.TryParse(endLocation, out value);
        }

        public static string Id(this IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.Properties.ParagraphUnitId.Id;
        }
    }
}
