/*
 * Typed lookups over a formatting group. Each accessor asks the group for the entry under a fixed
 * key and returns it through an `as` cast, so an item of another type comes back as null. The
 * language is read as a plain string under the key "AppliedLanguage". A second set of methods
 * checks for and reads entries whose keys join a prefix, "attrib" or "prop", to a caller-given
 * name, so an attribute and a property with the same name stay under separate keys.
 */
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.Auxiliary
{
    static class IFormattingGroupExtensions
    {
        #region Static methods
        #region Formatting values

        public static Bold BoldValue(this IFormattingGroup formatting)
        {
            IFormattingItem item;
            // The boolean result of TryGetValue is discarded, so the result rests only on item and
            // the `as` cast below.
            formatting.TryGetValue(Bold.Name, out item);

            return item as Bold;
        }

        public static Italic ItalicValue(this IFormattingGroup formatting)
        {
            IFormattingItem item;
            formatting.TryGetValue(Italic.Name, out item);

            return item as Italic;
        }

        public static Strikethrough StrikethroughValue(this IFormattingGroup formatting)
        {
            IFormattingItem item;
            formatting.TryGetValue(Strikethrough.Name, out item);

            return item as Strikethrough;
        }

        public static Underline UnderlineValue(this IFormattingGroup formatting)
        {
            IFormattingItem item;
            formatting.TryGetValue(Underline.Name, out item);

            return item as Underline;
        }

        public static TextPosition TextPositionValue(this IFormattingGroup formatting)
        {
            IFormattingItem item;
            formatting.TryGetValue(TextPosition.Name, out item);

            return item as TextPosition;
        }

        public static FontSize FontSizeValue(this IFormattingGroup formatting)
        {
            IFormattingItem item;
            formatting.TryGetValue(FontSize.Name, out item);

            return item as FontSize;
        }

        public static TextColor TextColorValue(this IFormattingGroup formatting)
        {
            IFormattingItem item;
            formatting.TryGetValue(TextColor.Name, out item);

            return item as TextColor;
        }

        public static string LanguageValue(this IFormattingGroup formatting)
        {
            IFormattingItem item;
            formatting.TryGetValue("AppliedLanguage", out item);

            // The test is on item itself rather than on TryGetValue's result, and it gives null
            // when nothing usable came back.
            return (item != null)? item.StringValue : null;
        }

        #endregion

        #region Unknown attributes and properties

        public static bool ContainsUnknownAttribute(this IFormattingGroup formatting, string attributeName)
        {
            // The key is the prefix plus the name, e.g. attribute "Tracking" is looked up as
            // "attribTracking".
            return formatting.ContainsKey("attrib" + attributeName);
        }

        public static bool ContainsUnknownProperty(this IFormattingGroup formatting, string propertyName)
        {
            return formatting.ContainsKey("prop" + propertyName);
        }

        public static string UnknownAttributeValue(this IFormattingGroup formatting, string attributeName)
        {
            // There is no presence check here; ContainsUnknownAttribute tests the same key first.
            return formatting["attrib" + attributeName].StringValue;
        }

        public static string UnknownPropertyValue(this IFormattingGroup formatting, string propertyName)
        {
            // This reads the same "prop"-prefixed key that ContainsUnknownProperty tests.
            return formatting["prop" + propertyName].StringValue;
        }

        #endregion

        #endregion
    }
}
