using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
    /// <summary>
    /// Class contains IFormattingGroup extensions.
    /// </summary>
    internal static class IFormattingGroupExtensions
    {
        /// <summary>
        /// Get value of Bold formatting item.
        /// </summary>
        /// <param name="formatting">Runtime formatting object.</param>
        /// <returns>Instance of Bold or null.</returns>
        public static Bold BoldValue(this IFormattingGroup formatting)
        {
            // The boolean result of TryGetValue is ignored; on a miss the out value is left null,
            // and the "as" cast also yields null when the stored item has a different type, so
            // callers must check for null.
            formatting.TryGetValue(Bold.Name, out IFormattingItem value);
            return value as Bold;
        }

        /// <summary>
        /// Get value of Italic formatting item.
        /// </summary>
        /// <param name="formatting">Runtime formatting object.</param>
        /// <returns>Instance of Italic or null.</returns>
        public static Italic ItalicValue(this IFormattingGroup formatting)
        {
            // Like BoldValue, a missing item or an item of another type gives null.
            formatting.TryGetValue(Italic.Name, out IFormattingItem value);
            return value as Italic;
        }

        /// <summary>
        /// Get value of Strikethrough formatting item.
        /// </summary>
        /// <param name="formatting">Runtime formatting object.</param>
        /// <returns>Instance of Strikethrough or null.</returns>
        public static Strikethrough StrikethroughValue(this IFormattingGroup formatting)
        {
            // Returns null when the group has no strikethrough item or when the item stored under
            // that key is not a Strikethrough.
            formatting.TryGetValue(Strikethrough.Name, out IFormattingItem value);
            return value as Strikethrough;
        }

        /// <summary>
        /// Get value of TextPosition formatting item.
        /// </summary>
        /// <param name="formatting">Runtime formatting object.</param>
        /// <returns>Instance of TextPosition or null.</returns>
        public static TextPosition TextPositionValue(this IFormattingGroup formatting)
        {
            // Returns null when the group has no text position item or when the stored item has a
            // different type.
            formatting.TryGetValue(TextPosition.Name, out IFormattingItem value);
            return value as TextPosition;
        }

        /// <summary>
        /// Get value of FontName formatting item.
        /// </summary>
        /// <param name="formatting">Runtime formatting object.</param>
        /// <returns>Instance of FontName or null.</returns>
        public static FontName FontNameValue(this IFormattingGroup formatting)
        {
            // Returns null when the group has no font name item or when the stored item is not a
            // FontName.
            formatting.TryGetValue(FontName.Name, out IFormattingItem value);
            return value as FontName;
        }

        /// <summary>
        /// Get value of FontSize formatting item.
        /// </summary>
        /// <param name="formatting">Runtime formatting object.</param>
        /// <returns>Instance of FontSize or null.</returns>
        public static FontSize FontSizeValue(this IFormattingGroup formatting)
        {
            // Returns null when the group has no font size item or when the stored item is not a
            // FontSize.
            formatting.TryGetValue(FontSize.Name, out IFormattingItem value);
            return value as FontSize;
        }

        /// <summary>
        /// Get value of TextColor formatting item.
        /// </summary>
        /// <param name="formatting">Runtime formatting object.</param>
        /// <returns>Instance of TextColor or null.</returns>
        public static TextColor TextColorValue(this IFormattingGroup formatting)
        {
            formatting.TryGetValue(TextColor.Name, out IFormattingItem value);
            return value as TextColor;
        }

        /// <summary>
        /// Get value of BackgroundColor formatting item.
        /// </summary>
        /// <param name="formatting">Runtime formatting object.</param>
        /// <returns>Instance of BackgroundColor or null.</returns>
        public static BackgroundColor BackgroundColorValue(this IFormattingGroup formatting)
        {
            formatting.TryGetValue(BackgroundColor.Name, out IFormattingItem value);
            return value as BackgroundColor;
        }

        /// <summary>
        /// Looks up an item by an arbitrary key and returns it without any type cast, so a caller
        /// gets whatever type is stored under that key, or null when the key is absent.
        /// </summary>
        public static IFormattingItem UnknownFormattingValue(this IFormattingGroup formatting, string value)
        {
            formatting.TryGetValue(value, out IFormattingItem item);
            return item;
        }
    }
}
