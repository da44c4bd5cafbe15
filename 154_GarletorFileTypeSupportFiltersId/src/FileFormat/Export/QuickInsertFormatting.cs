/*
 * Turns the attributes of a quick insert's cf tag into character overrides for
 * BuildTargetStory.CharacterFormatting, which passes in a copy of the surrounding overrides and
 * the range. Flag reads each attribute as set, unset or cleared. Only a set or cleared attribute
 * writes an override, so an absent attribute leaves the inherited formatting alone.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Export
{
    /// <summary>
    /// The character attributes a quick insert's tag (&lt;cf bold="true"&gt;, &lt;cf case="SmallCaps"&gt;, ...) sets.
    /// </summary>
    internal static class QuickInsertFormatting
    {
        /// <summary>
        /// Adds to <paramref name="overrides"/> the attributes the tag sets, over the formatting of the range and the
        /// overrides already there.
        /// </summary>
        public static void Apply(XPathNavigator tag, IDictionary<string, string> overrides, CCharStyleRange range)
        {
            var bold = Flag(tag, "bold");
            var italic = Flag(tag, "italic");
            if (bold.HasValue || italic.HasValue)
            {
                string fontStyle;
                // An override already in the dictionary wins over the range's font style, so
                // nested quick inserts build on each other. With no range, the style counts as
                // empty.
                if (!overrides.TryGetValue(IdmlConstants.ATTRIB_FONT_STYLE, out fontStyle))
                {
                    fontStyle = range?.GetAttributeValue(IdmlConstants.ATTRIB_FONT_STYLE) ?? string.Empty;
                }
                // An unset flag keeps what the current font style holds. With a bold style and a
                // tag that sets only italic to true, isBold comes from the style and isItalic from
                // the tag, so BOLDITALIC is written.
                var isBold = bold ?? fontStyle.IndexOf(IdmlConstants.ATTRIB_VAL_FONTSTYLE_BOLD, StringComparison.OrdinalIgnoreCase) >= 0;
                var isItalic = italic ?? fontStyle.IndexOf(IdmlConstants.ATTRIB_VAL_FONTSTYLE_ITALIC, StringComparison.OrdinalIgnoreCase) >= 0;
                overrides[IdmlConstants.ATTRIB_FONT_STYLE] = isBold && isItalic ? IdmlConstants.ATTRIB_VAL_FONTSTYLE_BOLDITALIC
                    : isBold ? IdmlConstants.ATTRIB_VAL_FONTSTYLE_BOLD
                    : isItalic ? IdmlConstants.ATTRIB_VAL_FONTSTYLE_ITALIC
                    : IdmlConstants.ATTRIB_VAL_FONTSTYLE_REGULAR;
            }
            var underline = Flag(tag, "underline");
            if (underline.HasValue)
            {
                overrides[IdmlConstants.ATTRIB_UNDERLINE] = underline.Value ? IdmlConstants.ATTRIB_VAL_TRUE : IdmlConstants.ATTRIB_VAL_FALSE;
            }
            var superscript = Flag(tag, "superscript");
            var subscript = Flag(tag, "subscript");
            // When both superscript and subscript are true, superscript wins. A cleared one with
            // no true one resets the position to normal.
            if (superscript == true)
            {
                overrides[IdmlConstants.ATTRIB_POSITION] = IdmlConstants.ATTRIB_VAL_POSITION_SUPERSCRIPT;
            }
            else if (subscript == true)
            {
                overrides[IdmlConstants.ATTRIB_POSITION] = IdmlConstants.ATTRIB_VAL_POSITION_SUBSCRIPT;
            }
            else if (superscript == false || subscript == false)
            {
                overrides[IdmlConstants.ATTRIB_POSITION] = IdmlConstants.ATTRIB_VAL_NORMAL;
            }
            // The case value is copied as it stands, without any check.
            var capitalization = tag.GetAttribute("case", string.Empty);
            if (capitalization.Length > 0)
            {
                overrides[IdmlConstants.ATTRIB_CAPITALIZATION] = capitalization;
            }
        }

        private static bool? Flag(XPathNavigator tag, string name)
        {
            var value = tag.GetAttribute(name, string.Empty);
            if (value.Length == 0)
            {
                return null;
            }
            // Any value other than ATTRIB_VAL_TRUE, compared ignoring case, counts as false.
            return string.Equals(value, IdmlConstants.ATTRIB_VAL_TRUE, StringComparison.OrdinalIgnoreCase);
        }
    }
}
