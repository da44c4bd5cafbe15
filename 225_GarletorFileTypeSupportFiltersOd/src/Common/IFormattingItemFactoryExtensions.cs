/*
 * Every method except the two colour ones asks the factory for an item by its name and a string
 * value, then casts the result to the expected item type. The colour items are built directly,
 * without the factory. Boolean items are passed as "True" or "False".
 */
using System.Drawing;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
    /// <summary>
    /// Typed shortcuts over the factory's CreateFormattingItem for the formatting items that ODF
    /// styles map to; Other keeps a style property the framework has no item for under its own name.
    /// </summary>
    internal static class IFormattingItemFactoryExtensions
    {
        /// <summary>
        /// Bold.Name is qualified with its namespace because inside this class a plain Bold would
        /// resolve to this method. If the factory returns any other item type for that name, the
        /// cast throws InvalidCastException.
        /// </summary>
        public static Bold Bold(this IFormattingItemFactory factory) => (Bold)factory.CreateFormattingItem(Framework.Formatting.Bold.Name, "True");

        public static Bold NoBold(this IFormattingItemFactory factory) => (Bold)factory.CreateFormattingItem(Framework.Formatting.Bold.Name, "False");

        public static Italic Italic(this IFormattingItemFactory factory) => (Italic)factory.CreateFormattingItem(Framework.Formatting.Italic.Name, "True");

        public static Italic NoItalic(this IFormattingItemFactory factory) => (Italic)factory.CreateFormattingItem(Framework.Formatting.Italic.Name, "False");

        public static Underline Underline(this IFormattingItemFactory factory) => (Underline)factory.CreateFormattingItem(Framework.Formatting.Underline.Name, "True");

        public static Underline NoUnderline(this IFormattingItemFactory factory) => (Underline)factory.CreateFormattingItem(Framework.Formatting.Underline.Name, "False");

        /// <summary>
        /// The value string is passed on unchanged, so what counts as valid is left to the factory.
        /// </summary>
        public static TextPosition TextPosition(this IFormattingItemFactory factory, string value) => (TextPosition)factory.CreateFormattingItem(Framework.Formatting.TextPosition.Name, value);

        public static FontName FontName(this IFormattingItemFactory factory, string value) => (FontName)factory.CreateFormattingItem(Framework.Formatting.FontName.Name, value);

        /// <summary>
        /// Invariant culture keeps the decimal point a dot on every machine, so 10.5f becomes
        /// "10.5" and never "10,5".
        /// </summary>
        public static FontSize FontSize(this IFormattingItemFactory factory, float value) => (FontSize)factory.CreateFormattingItem(Framework.Formatting.FontSize.Name, value.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// The factory argument only makes this an extension method; the item is built from the
        /// colour alone.
        /// </summary>
        public static TextColor TextColor(this IFormattingItemFactory factory, Color value) => new TextColor(value);

        public static BackgroundColor BackgroundColor(this IFormattingItemFactory factory, Color value) => new BackgroundColor(value);

        /// <summary>
        /// There is no cast here, so whatever item the factory makes for the name comes back as it
        /// is.
        /// </summary>
        public static IFormattingItem Other(this IFormattingItemFactory factory, string name, string value) => factory.CreateFormattingItem(name, value);
    }
}
