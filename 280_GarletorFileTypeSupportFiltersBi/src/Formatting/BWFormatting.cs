/*
 * Converts character formatting between Word run property elements and formatting items, using one
 * table keyed by element type and one keyed by formatting name. CreateInlineFormatting reads only
 * the element types in Converters and ignores others. It drops an item when the group to skip has
 * the same name with the same string value. CreateRunProperties writes only the names in
 * UserConverters, so font, size and colour are read but never written back. Each written item
 * replaces any element of the same type on a copy of the base properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Framework.Formatting;
using Bold = DocumentFormat.OpenXml.Wordprocessing.Bold;
using FontSize = DocumentFormat.OpenXml.Wordprocessing.FontSize;
using Italic = DocumentFormat.OpenXml.Wordprocessing.Italic;
using Underline = DocumentFormat.OpenXml.Wordprocessing.Underline;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    /// <summary>
    /// Turns the character formatting of Word run properties (bold, italic, underline, strikethrough, position,
    /// font, size, colour) into formatting items, and formatting items into run properties again.
    /// </summary>
    internal static class BWFormatting
    {
        /// <summary>
        /// A converter returns null when the element gives nothing usable: no ASCII font, a size
        /// that does not parse, or a colour that is "auto" or not hex. Word sizes are half-points,
        /// so "24" becomes 12.
        /// </summary>
        private static readonly Dictionary<Type, FormattingConverter> Converters = new Dictionary<Type, FormattingConverter>
        {
            { typeof(Bold), element => Describe(new Framework.Formatting.Bold(IsOn(((Bold)element).Val))) },
            { typeof(Italic), element => Describe(new Framework.Formatting.Italic(IsOn(((Italic)element).Val))) },
            { typeof(Strike), element => Describe(new Strikethrough(IsOn(((Strike)element).Val))) },
            { typeof(Underline), element => Describe(new Framework.Formatting.Underline(((Underline)element).Val == null || ((Underline)element).Val.Value != UnderlineValues.None)) },
            { typeof(VerticalTextAlignment), element => Describe(new TextPosition(Position(((VerticalTextAlignment)element).Val))) },
            { typeof(RunFonts), element => ((RunFonts)element).Ascii?.Value == null ? null : Describe(new FontName(((RunFonts)element).Ascii.Value), true) },
            { typeof(FontSize), element => float.TryParse(((FontSize)element).Val?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var halfPoints) ? Describe(new Framework.Formatting.FontSize(halfPoints / 2), true) : null },
            { typeof(DocumentFormat.OpenXml.Wordprocessing.Color), element => ColorOf(((DocumentFormat.OpenXml.Wordprocessing.Color)element).Val?.Value) is System.Drawing.Color color ? Describe(new TextColor(color), true) : null }
        };

        /// <summary>
        /// Bold, italic, strikethrough and underline are written with explicit values, so an item
        /// set to false writes an element that turns the formatting off.
        /// </summary>
        private static readonly Dictionary<string, UserFormattingConverter> UserConverters = new Dictionary<string, UserFormattingConverter>
        {
            { Framework.Formatting.Bold.Name, item => new Bold { Val = OnOffValue.FromBoolean(((Framework.Formatting.Bold)item).Value) } },
            { Framework.Formatting.Italic.Name, item => new Italic { Val = OnOffValue.FromBoolean(((Framework.Formatting.Italic)item).Value) } },
            { Strikethrough.Name, item => new Strike { Val = OnOffValue.FromBoolean(((Strikethrough)item).Value) } },
            { Framework.Formatting.Underline.Name, item => new Underline { Val = ((Framework.Formatting.Underline)item).Value ? UnderlineValues.Single : UnderlineValues.None } },
            { TextPosition.Name, item => new VerticalTextAlignment { Val = VerticalPosition(((TextPosition)item).Value) } }
        };

        /// <summary>
        /// The formatting of the run properties, without the items <paramref name="formattingToSkip"/> has with the
        /// same value (the paragraph's).
        /// </summary>
        public static FormattingGroupDescription CreateInlineFormatting(OpenXmlElement runProperties, IFormattingGroup formattingToSkip)
        {
            var items = new List<FormattingItemDescription>();
            foreach (var element in runProperties?.ChildElements ?? Enumerable.Empty<OpenXmlElement>())
            {
                if (!Converters.TryGetValue(element.GetType(), out var converter))
                {
                    continue;
                }
                var description = converter(element);
                if (description == null)
                {
                    continue;
                }
                var item = description.FormattingItem;
                // Values are compared as strings, so the same setting written in a different form
                // is kept.
                if (formattingToSkip != null && formattingToSkip.TryGetValue(item.FormattingName, out var skipped) && skipped.StringValue == item.StringValue)
                {
                    continue;
                }
                items.Add(description);
            }
            return new FormattingGroupDescription(items);
        }

        /// <summary>
        /// Run properties with the formatting, over a copy of <paramref name="baseProperties"/>.
        /// </summary>
        public static RunProperties CreateRunProperties(IFormattingGroup formatting, RunProperties baseProperties)
        {
            // Copying leaves the caller's properties unchanged; a null base starts from empty
            // properties.
            var runProperties = baseProperties == null ? new RunProperties() : (RunProperties)baseProperties.CloneNode(true);
            foreach (var item in formatting?.Values ?? Enumerable.Empty<IFormattingItem>())
            {
                if (!UserConverters.TryGetValue(item.FormattingName, out var converter))
                {
                    continue;
                }
                var element = converter(item);
                // Removing same-type elements first avoids duplicates; a base with Bold on and an
                // item Bold false ends with a single Bold that is off.
                foreach (var existing in runProperties.ChildElements.Where(child => child.GetType() == element.GetType()).ToList())
                {
                    existing.Remove();
                }
                runProperties.Append(element);
            }
            return runProperties;
        }

        private static FormattingItemDescription Describe(IFormattingItem item, bool canHide = false)
        {
            return new FormattingItemDescription(item, canHide);
        }

        private static bool IsOn(OnOffValue value)
        {
            // An on/off element without a value means on in WordprocessingML, so a missing value
            // gives true.
            return value == null || value.Value;
        }

        private static TextPosition.SuperSub Position(EnumValue<VerticalPositionValues> value)
        {
            if (value != null && value.Value == VerticalPositionValues.Superscript)
            {
                return TextPosition.SuperSub.Superscript;
            }
            if (value != null && value.Value == VerticalPositionValues.Subscript)
            {
                return TextPosition.SuperSub.Subscript;
            }
            // A missing value and baseline both map to Normal.
            return TextPosition.SuperSub.Normal;
        }

        private static VerticalPositionValues VerticalPosition(TextPosition.SuperSub position)
        {
            switch (position)
            {
                case TextPosition.SuperSub.Superscript:
                    return VerticalPositionValues.Superscript;
                case TextPosition.SuperSub.Subscript:
                    return VerticalPositionValues.Subscript;
                default:
                    // Normal and any other position are written as baseline.
                    return VerticalPositionValues.Baseline;
            }
        }

        private static System.Drawing.Color? ColorOf(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex == "auto" || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var rgb))
            {
                return null;
            }
            // Alpha is always 255; "FF8000" gives red 255, green 128, blue 0.
            return System.Drawing.Color.FromArgb(255, (rgb >> 16) & 0xff, (rgb >> 8) & 0xff, rgb & 0xff);
        }
    }
}
