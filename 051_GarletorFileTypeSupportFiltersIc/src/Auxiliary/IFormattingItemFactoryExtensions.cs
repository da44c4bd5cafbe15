/*
 * Shorthand constructors over a formatting item factory. Each typed method passes a fixed item
 * name and a value string to CreateFormattingItem and casts the result to the matching type. Bold,
 * Italic, Underline and Strikethrough each come in three forms: a parameterless one that passes
 * "true", a No-prefixed one that passes "false", and one that takes any value string. TextColor
 * first turns a Color into text. Other passes a caller-chosen name and value straight through for
 * items that have no typed helper.
 */
using Garletor.FileTypeSupport.Framework.Formatting;
using System.Globalization;
using System.Drawing;

namespace Garletor.FileTypeSupport.Filters.Icml.Auxiliary
{
    static class IFormattingItemFactoryExtensions
    {
        #region Static methods

        public static Bold Bold(this IFormattingItemFactory formattingFactory)
        {
            return formattingFactory.Bold("true");
        }

        public static Bold NoBold(this IFormattingItemFactory formattingFactory)
        {
            return formattingFactory.Bold("false");
        }

        public static Bold Bold(this IFormattingItemFactory formattingFactory, string value)
        {
            // An explicit cast throws InvalidCastException if the factory returns some other type
            // for "Bold", while a null result passes through unchanged.
            return (Bold)formattingFactory.CreateFormattingItem("Bold", value);
        }

        public static Italic Italic(this IFormattingItemFactory formattingFactory)
        {
            return formattingFactory.Italic("true");
        }

        public static Italic NoItalic(this IFormattingItemFactory formattingFactory)
        {
            return formattingFactory.Italic("false");
        }

        public static Italic Italic(this IFormattingItemFactory formattingFactory, string value)
        {
            return (Italic)formattingFactory.CreateFormattingItem("Italic", value);
        }

        public static Underline Underline(this IFormattingItemFactory formattingFactory)
        {
            return formattingFactory.Underline("true");
        }

        public static Underline NoUnderline(this IFormattingItemFactory formattingFactory)
        {
            return formattingFactory.Underline("false");
        }

        public static Underline Underline(this IFormattingItemFactory formattingFactory, string value)
        {
            return (Underline)formattingFactory.CreateFormattingItem("Underline", value);
        }

        public static Strikethrough Strikethrough(this IFormattingItemFactory formattingFactory)
        {
            return formattingFactory.Strikethrough("true");
        }

        public static Strikethrough NoStrikethrough(this IFormattingItemFactory formattingFactory)
        {
            return formattingFactory.Strikethrough("false");
        }

        public static Strikethrough Strikethrough(this IFormattingItemFactory formattingFactory, string value)
        {
            return (Strikethrough)formattingFactory.CreateFormattingItem("Strikethrough", value);
        }

        public static TextPosition TextPosition(this IFormattingItemFactory formattingFactory, string value)
        {
            return (TextPosition)formattingFactory.CreateFormattingItem("TextPosition", value);
        }

        public static FontSize FontSize(this IFormattingItemFactory formattingFactory, string value)
        {
            return (FontSize)formattingFactory.CreateFormattingItem("FontSize", value);
        }

        public static FontName FontName(this IFormattingItemFactory formattingFactory, string value)
        {
            return (FontName)formattingFactory.CreateFormattingItem("FontName", value);
        }

        public static TextColor TextColor(this IFormattingItemFactory formattingFactory, Color value)
        {
            // A named colour gives its name, e.g. Color.Red gives "Red". An unnamed colour gives
            // its signed ARGB integer, e.g. Color.FromArgb(255, 0, 0) gives "-65536". The
            // invariant culture keeps that text the same under any current culture.
            string valueAsString = (value.IsNamedColor)
                                          ? value.Name
                                          : value.ToArgb().ToString(CultureInfo.InvariantCulture);

            return (TextColor)formattingFactory.CreateFormattingItem("TextColor", valueAsString);
        }

        public static IFormattingItem Other(this IFormattingItemFactory formattingFactory, string name, string value)
        {
            // Nothing is cast here, so the caller receives whatever item type the factory builds
            // for the name.
            return formattingFactory.CreateFormattingItem(name, value);
        }

        #endregion
    }
}
