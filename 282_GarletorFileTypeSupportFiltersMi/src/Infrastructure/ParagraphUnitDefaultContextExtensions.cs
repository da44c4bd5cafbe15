using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
    internal static class ParagraphUnitDefaultContextExtensions
    {
        /// <summary>
        /// At the moment we are using the ContextInfo on a ParagraphUnit to populate meta-data
        /// instead of using the ParagraphUnit itself. This means that we can only access meta-data from
        /// a ParagraphUnit by using its 'Default' context instance as we're ensuring that all of the meta-data
        /// we require is added to that.
        /// </summary>
        /// <param name="paragraphUnit"></param>
        /// <returns></returns>
        internal static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
        {
            // Every accessor in this class goes through here, so a paragraph unit without a
            // context list, or with an empty one, fails with InvalidOperationException instead of
            // quietly returning no metadata.
            IParagraphUnitProperties properties = paragraphUnit.Properties;

            if (properties.Contexts == null)
            {
                throw new InvalidOperationException(@"The paragraph unit supplied should always have Contexts properties defined!");
            }
            if (properties.Contexts.Contexts == null || properties.Contexts.Contexts.Count == 0)
            {
                throw new InvalidOperationException(@"The paragraph unit supplied should always have a default ContextInfo defined at index 0!");
            }

            // Index 0 is treated as the default context, and all metadata is written to and read
            // from that one entry.
            IContextInfo defaultContext = properties.Contexts.Contexts[0];
            return defaultContext;
        }

        internal static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            IContextInfo defaultContext = DefaultContext(paragraphUnit);

            string metaDataEntry = defaultContext.GetMetaData(metadataKey);
            return metaDataEntry;
        }

        internal static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey, string metadataValue)
        {
            IContextInfo defaultContext = DefaultContext(paragraphUnit);

            defaultContext.SetMetaData(metadataKey, metadataValue);
        }

        internal static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            IContextInfo defaultContext = DefaultContext(paragraphUnit);

            bool contextHasMetadata = defaultContext.MetaDataContainsKey(metadataKey);
            return contextHasMetadata;
        }

        public static int GetIntValueForDefaultContextMetaData(this IParagraphUnit paragraphUnit, string key)
        {
            string metaDataValue = GetDefaultContextMetadata(paragraphUnit, key);

            // A missing or non-numeric value leaves the out value at zero, so callers cannot tell
            // "0" from absent; use MetaDataValueHasTypeOfInt first when that matters.
            int.TryParse(metaDataValue, out int enumValue);
            return enumValue;
        }

        public static T GetEnumValueForMetaData<T>(this IParagraphUnit paragraphUnit, string key) where T : struct
        {
            string metaDataValue = GetDefaultContextMetadata(paragraphUnit, key);

            // Parsing ignores case, and a failed parse leaves default(T), which for most enums is
            // the member whose value is 0.
            Enum.TryParse(metaDataValue, true, out T enumValue);
            return enumValue;
        }

        public static bool MetaDataValueHasTypeOfInt(this IParagraphUnit paragraphUnit, string key)
        {
            string metaDataValue = GetDefaultContextMetadata(paragraphUnit, key);

            return int.TryParse(metaDataValue, out _);
        }

        public static bool MetaDataValueHasTypeOfEnum<T>(this IParagraphUnit paragraphUnit, string key)
        {
            string metaDataValue = GetDefaultContextMetadata(paragraphUnit, key);

            // Enum.IsDefined matches the exact member name, case included, so a value
            // GetEnumValueForMetaData would accept case-insensitively can still return false here.
            bool result = metaDataValue != null && Enum.IsDefined(typeof(T), metaDataValue);
            return result;
        }

        /// <summary>
        /// Determines whether the paragraphUnit contains a diagram.
        /// </summary>
        /// <param name="paragraphUnit">The paragraph unit.</param>
        /// <returns>True if the paragraph unit contains a diagram.</returns>
        public static bool IsDiagramParagraphUnit(this IParagraphUnit paragraphUnit)
        {
            // Only the presence of the key is checked; its value is never read.
            return paragraphUnit != null && paragraphUnit.DefaultContextContainsMetadata("DiagramParagraphId");

        }

        /// <summary>
        /// Is diagram point
        /// </summary>
        /// <param name="paragraphUnit">The paragraph unit.</param>
        /// <returns>True if the paragraph unit contains a diagram point.</returns>
        public static bool IsDiagramPoint(this IParagraphUnit paragraphUnit)
        {
            // The key is checked before reading so that IsDiagramPoint on the string never sees a
            // value for a key that is absent.
            if (paragraphUnit == null || !paragraphUnit.DefaultContextContainsMetadata("AlternativeProperty"))
            {
                return false;
            }

            string metaDataValue = paragraphUnit.GetDefaultContextMetadata("AlternativeProperty");
            return metaDataValue.IsDiagramPoint();
        }

        /// <summary>
        /// Determines whether the Paragraph unit is a block-level structured document tag (SDT)
        /// http://msdn.microsoft.com/en-us/library/office/hh244875(v=office.11).aspx
        /// </summary>
        /// <param name="paragraphUnit">The pu.</param>
        /// <returns>True if the Paragraph unit is a block-level structured document tag (SDT)
        /// http://msdn.microsoft.com/en-us/library/office/hh244875(v=office.11).aspx</returns>
        public static bool IsStructuredDocumentTagBlock(this IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit == null)
            {
                return false;
            }

            // does not work with standard methods as data stored via Context object (microsoft limitation)
            bool isBlockLevelStructuredDocumentTag = paragraphUnit.DefaultContextContainsMetadata("ContentControlParagraph") && paragraphUnit.GetDefaultContextMetadata("ContentControlParagraph") == bool.TrueString;
            return isBlockLevelStructuredDocumentTag;
        }
    }
}
