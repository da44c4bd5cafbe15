/*
 * Converts ODF character-style attributes into framework formatting items, and turns formatting
 * items back into attribute text for inline tags. The Add… methods take one parsed attribute pair
 * each and add items built by the styles manager's FormattingFactory. The TryAppend… methods write
 * quoted attributes into a shared StringBuilder and update a canHide flag passed by ref. That flag
 * ends up false once an attribute such as language, hidden or overlining is written, but special
 * formatting sets it back to true. Font size travels as a float where a negative number means a
 * percentage of the parent size; it is resolved against the parent formatting, or removed by
 * DeleteNegativeFontSizeFromFormattingGroup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
    static class OdfFormattingUtils
    {
        public static void TryAppendSpecialFormattingAttribute(IFormattingGroup formatting, ref bool canHide, StringBuilder tagText)
        {
            // The key checked here is the one TryAddSpecialFormattingToFormattingGroup adds.
            // Because this sets canHide to true rather than leaving it, the result depends on call
            // order: a later append that clears the flag overrides it, and this call overrides any
            // earlier clearing.
            if (formatting.ContainsKey("SpecialFormatting"))
            {
                tagText.Append(" specialformatting=\"true\"");
                canHide = true;
            }
        }

        public static void TryAppendUnsupportedAttributes(IFormattingGroup formatting, ref bool canHide, StringBuilder tagText)
        {
            // Lookup uses each dictionary value (for example "blinking"), not the ODF attribute
            // key. The written attribute takes the item's own FormattingName and StringValue. Any
            // single match is enough to make the tag non-hideable.
            foreach (var row in unsupportedFormatting)
            {
                if (formatting.TryGetValue(row.Value, out var formattingItem))
                {
                    tagText.Append(" " + formattingItem.FormattingName + "=\"" + formattingItem.StringValue + "\"");
                    canHide = false;
                }
            }
        }

        public static void TryAppendOverliningAttribute(ref bool canHide, IFormattingItem overlining, StringBuilder tagText)
        {
            if (overlining == null)
                return;

            tagText.Append(" overlining=\"" + overlining.StringValue + "\"");
            canHide = false;
        }

        public static void TryAppendUnderliningAttribute(IFormattingItem underlining, StringBuilder tagText)
        {
            if (underlining != null)
                tagText.Append(" underline=\"" + underlining.StringValue + "\"");
        }

        public static void TryAppendLanguageAttribute(ref bool canHide, IFormattingItem language, IFormattingItem country, StringBuilder tagText)
        {
            // "zxx" is the ISO 639 code for no linguistic content, so such text writes no language
            // attribute and leaves canHide untouched.
            if (language == null || language.StringValue == "zxx")
                return;

            // A country is joined with a hyphen, e.g. language "de" and country "AT" give
            // language="de-AT"; without a country only the language code is written.
            tagText.Append(country != null ? " language=\"" + language.StringValue + "-" + country.StringValue + "\"" : " language=\"" + language.StringValue + "\"");
            canHide = false;
        }

        public static void TryAppendHiddenAttribute(ref bool canHide, IFormattingItem hidden, StringBuilder tagText)
        {
            if (hidden == null)
                return;

            tagText.Append(" hidden=\"true\"");
            canHide = false;
        }

        public static void TryAppendCapitalizationAttribute(ref bool canHide, IFormattingItem capitalization, StringBuilder tagText)
        {
            if (capitalization == null)
                return;

            tagText.Append(" case=\"" + capitalization.StringValue.ToLower() + "\"");
            // The comparison uses the original, non-lowercased value, so only exactly "Normal"
            // keeps the tag hideable, while a value such as "Uppercase" clears canHide.
            if (capitalization.StringValue != "Normal")
                canHide = false;
        }

        public static void TryAppendTextPositionAttribute(TextPosition textPosition, StringBuilder tagText)
        {
            if (textPosition != null)
                tagText.Append(" position=\"" + textPosition.StringValue + "\"");
        }

        public static void TryAppendBackgroundColorAttribute(StylesManager stylesManager, BackgroundColor backgroundColor, StringBuilder tagText)
        {
            if (backgroundColor == null)
                return;

            string colorName;
            // A three-part value is read as decimal R,G,B, e.g. "255,255,0", and mapped to a known
            // colour name. Int32.Parse throws if a part is not an integer. Any other number of
            // parts is written unchanged.
            string[] colorPieces = backgroundColor.StringValue.Split(new char[] {','});
            if (colorPieces.Length == 3)
            {
                Color color = Color.FromArgb(Int32.Parse(colorPieces[0]), Int32.Parse(colorPieces[1]), Int32.Parse(colorPieces[2]));
                colorName = stylesManager.GetKnownColorName(color);
            }
            else
            {
                colorName = backgroundColor.StringValue;
            }
            tagText.Append(" bgcolor=\"" + colorName + "\"");
        }

        public static void TryAppendFontColorAttribute(StylesManager stylesManager, TextColor fontColor, StringBuilder tagText)
        {
            if (fontColor != null)
                tagText.Append(" color=\"" + stylesManager.GetKnownColorName(fontColor.Value) + "\"");
        }

        public static void TryAppendFontSizeAttribute(FontSize fontSize, StringBuilder tagText)
        {
            if (fontSize != null)
                tagText.Append(" size=\"" + fontSize.StringValue + "\"");
        }

        public static void TryAppendFontNameAttribute(FontName fontName, StringBuilder tagText)
        {
            // The font name goes through XmlTagsToText before it is embedded in the attribute
            // value.
            if (fontName != null)
                tagText.Append(" font=\"" + StringHelper.XmlTagsToText(fontName.StringValue) + "\"");
        }

        public static void TryAppendStrikeThroughAttribute(Strikethrough strikeThrough, StringBuilder tagText)
        {
            if (strikeThrough != null)
                tagText.Append(" striked=\"" + strikeThrough.StringValue.ToLower() + "\"");
        }

        public static void TryAppendItalicAttribute(Italic italic, StringBuilder tagText, char quote)
        {
            if (italic == null)
                return;

            tagText.Append(" italic=\"");
            // The value is lowercased, and the character passed as quote ends the attribute.
            tagText.Append(italic.StringValue.ToLower() + quote);
        }

        public static void TryAppendBoldAttribute(Bold bold, StringBuilder tagText, char quote)
        {
            if (bold == null)
                return;

            tagText.Append(" bold=\"");
            tagText.Append(bold.StringValue.ToLower() + quote);
        }

        #region AddAttributeToFormattingGroup

        public static void AddFontFamilyToFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting)
        {
            // Besides the FontName item, the raw fo:font-family value is kept as an Other item
            // under its ODF name.
            formatting.Add(styleManager.FormattingFactory.FontName(pair.Value));
            formatting.Add(styleManager.FormattingFactory.Other("fo:font-family", pair.Value));
        }

        public static void AddFontNameToFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting)
        {
            // If a FontName is already present, for instance from fo:font-family handled earlier,
            // style:font-name adds nothing, so the family name wins.
            if (formatting.ContainsKey(FontName.Name))
                return;

            formatting.Add(styleManager.FormattingFactory.FontName(pair.Value));
            formatting.Add(styleManager.FormattingFactory.Other("style:font-name", pair.Value));
        }

        public static void AddFontStyleToFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting)
        {
            // Only "italic" and "normal" are recognised; other values such as "oblique" add no
            // item.
            switch (pair.Value)
            {
                case "italic":
                    {
                        formatting.Add(styleManager.FormattingFactory.Italic());
                        break;
                    }
                case "normal":
                    {
                        formatting.Add(styleManager.FormattingFactory.NoItalic());
                        break;
                    }
            }
        }

        public static void AddFontSizeToFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting, ref float size)
        {
            // The converted size is also returned through the ref parameter, so a percentage
            // (stored as a negative number) can later be resolved by
            // SetAndTryAddParentFormattingToFormattingGroup.
            size = GetSizeInPoints(pair.Value);
            formatting.Add(styleManager.FormattingFactory.FontSize(size));
        }

        public static void AddFontWeightToFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting)
        {
            // Only the keywords "bold" and "normal" map to items; numeric weights such as "700"
            // add nothing.
            switch (pair.Value)
            {
                case "bold":
                    {
                        formatting.Add(styleManager.FormattingFactory.Bold());
                        break;
                    }
                case "normal":
                    {
                        formatting.Add(styleManager.FormattingFactory.NoBold());
                        break;
                    }
            }
        }

        public static void AddFontColorToFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting)
        {
            // ColorTranslator.FromHtml accepts "#RRGGBB" or named colours and throws on text it
            // cannot parse.
            Color color = ColorTranslator.FromHtml(pair.Value);
            formatting.Add(styleManager.FormattingFactory.TextColor(color));
        }

        public static void AddBackgroundColorToFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting)
        {
            Color color = ColorTranslator.FromHtml(pair.Value);
            formatting.Add(styleManager.FormattingFactory.BackgroundColor(color));
        }

        public static void AddTextPositionToFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting)
        {
            // "0% 100%" means no vertical offset at full size. Values starting with "sub " or with
            // a minus sign (a negative offset) are subscript, and every other value, e.g. "super
            // 58%" or "33% 58%", counts as superscript.
            if (pair.Value == "0% 100%")
            {
                formatting.Add(styleManager.FormattingFactory.TextPosition("Normal"));
            }
            else if (pair.Value.StartsWithAny(new string[] { "sub ", "-" }))
            {
                formatting.Add(styleManager.FormattingFactory.TextPosition("Subscript"));
            }
            else
            {
                formatting.Add(styleManager.FormattingFactory.TextPosition("Superscript"));
            }
        }

        public static void AddUnderlineStyleToTheFormattingGroup(StylesManager styleManager, KeyValuePair<string, string> pair, IFormattingGroup formatting, ref string underlineStyle)
        {
            // The raw style is handed back to the caller so it can later be combined with width
            // and type in TryAddUnderliningToFormattingGroup.
            underlineStyle = pair.Value;
            formatting.Add(pair.Value == "none" ? styleManager.FormattingFactory.NoUnderline() : styleManager.FormattingFactory.Underline());
        }

        public static void TryAddUnderliningToFormattingGroup(StylesManager styleManager, string underlineStyle, string underlineWidth, string underlineType, IFormattingGroup formatting)
        {
            // A null style gives a null value, in which case no Underlining item is added,
            // whatever the width and type are.
            string value = GetLineValue(underlineStyle, underlineWidth, underlineType);
            if (value != null)
                formatting.Add(styleManager.FormattingFactory.Other("Underlining", value));
        }

        public static void TryAddOverLiningToFormattingGroup(StylesManager styleManager, string overLineStyle, string overLineWidth, string overLineType, IFormattingGroup formatting)
        {
            string value = GetLineValue(overLineStyle, overLineWidth, overLineType);
            if (value != null)
                formatting.Add(styleManager.FormattingFactory.Other("Overlining", value));
        }

        public static void TryAddSpecialFormattingToFormattingGroup(StylesManager styleManager, List<KeyValuePair<string, string>> specialFormatting, IFormattingGroup formatting)
        {
            // With an empty list no SpecialFormatting item exists, so
            // TryAppendSpecialFormattingAttribute later writes nothing for it.
            if (specialFormatting.Count == 0)
                return;

            string value = StringHelper.MetaDataToAttributeList(specialFormatting).Trim();
            formatting.Add(styleManager.FormattingFactory.Other("SpecialFormatting", value));
        }

        public static void SetAndTryAddParentFormattingToFormattingGroup(StylesManager styleManager, IFormattingGroup parentFormatting, string styleFamily, IFormattingGroup formatting, float size)
        {
            // When no explicit parent is given, the default formatting for the style family is
            // used, provided both a family and a styles manager are available.
            if (parentFormatting == null && !String.IsNullOrEmpty(styleFamily) && styleManager != null)
                parentFormatting = styleManager.GetDefaultFormatting(styleFamily);

            if (parentFormatting == null)
                return;

            // The parent formatting is layered under this group before any relative size is
            // resolved, so the parent's font size item is read from the parent group itself.
            formatting.UnderrideWith(parentFormatting);

            // A size of zero or more is already absolute and needs no parent lookup.
            if (size >= 0.0f)
                return;

            parentFormatting.TryGetValue(FontSize.Name, out IFormattingItem parentFontSizeFormatting);
            if (parentFontSizeFormatting == null)
                return;

            // Example: "150%" was stored as -150; with a parent size of 12 the result is 150 / 100
            // * 12 = 18. Since size is passed by value, the resolved figure does not reach the
            // caller.
            size = -size / 100.0f * StringHelper.ToFloat(parentFontSizeFormatting.StringValue);
            formatting.Add(styleManager.FormattingFactory.FontSize(size));
        }

        public static void DeleteNegativeFontSizeFromFormattingGroup(IFormattingGroup formatting)
        {
            if (!formatting.ContainsKey(FontSize.Name))
                return;

            formatting.TryGetValue(FontSize.Name, out IFormattingItem fontSizeFormatting);
            // A size that is still negative is an unresolved percentage with no parent to scale
            // it, so it is removed rather than left as an invalid font size.
            if (fontSizeFormatting != null && (StringHelper.ToFloat(fontSizeFormatting.StringValue) < 0.0f))
                formatting.Remove(FontSize.Name);
        }

        public static void AddOtherFormatting(StylesManager styleManager, List<KeyValuePair<string, string>> otherFormatting, IFormattingGroup formatting)
        {
            foreach (KeyValuePair<string, string> pair in otherFormatting)
                formatting.Add(styleManager.FormattingFactory.Other(pair.Key, pair.Value));
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds the display name of an under- or overline from its ODF style, width and type.
        /// </summary>
        private static string GetLineValue(string lineStyle, string lineWidth, string lineType)
        {
            if (lineStyle == null)
                return null;

            // "solid" collapses to a single word: "Double" wins over "Bold", and a plain solid
            // line is "Single".
            switch (lineStyle)
            {
                case "solid":
                    {
                        if (lineType == "double")
                            return "Double";
                        return lineWidth == "bold" ? "Bold" : "Single";
                    }
                case "none":
                    {
                        return "None";
                    }
            }

            // Other styles are title-cased word by word after hyphens become spaces. Example:
            // style "dash-dot", width "bold", type "double" gives "Double Dash Dot(Bold)".
            var chars = lineStyle.Replace('-', ' ').ToCharArray();
            chars[0] = Char.ToUpper(chars[0]);
            for (int i = 1; i < chars.Length; ++i)
            {
                if (chars[i - 1] == ' ')
                    chars[i] = Char.ToUpper(chars[i]);
            }
            string boldPostfix = String.Empty;
            if (lineWidth == "bold")
                boldPostfix = "(Bold)";
            string doubleLinePrefix = String.Empty;
            if (lineType == "double")
                doubleLinePrefix = "Double ";

            return doubleLinePrefix + new String(chars) + boldPostfix;
        }

        #endregion

        #region Static functions

        public static float GetSizeInPoints(string fontSize)
        {
            float size = 0.0f;

            // Example: "0.5in" gives 0.5 * 72 = 36 points.
            if (fontSize.Contains("in"))
            {
                // We should multiply the font size by 72 to convert the unit to points.
                size = StringHelper.ToFloat(fontSize.Replace("in", String.Empty));
                size *= 72;
            }

            // Example: "12pt" gives 12.
            if (fontSize.Contains("pt"))
                size = StringHelper.ToFloat(fontSize.Replace("pt", String.Empty));

            // Percentages come back negative, e.g. "80%" gives -80, so callers can tell them from
            // absolute sizes. A value in any other unit, such as "cm", leaves size at 0.
            if (fontSize.EndsWith("%"))
                size = -StringHelper.ToFloat(fontSize.Replace("%", String.Empty));

            return size;
        }
        #endregion

        #region resources

        #region attributes to be ignored

        /// <summary>
        /// Public list of ODF style attribute names; no method in this class reads it, and a few
        /// names appear twice.
        /// </summary>
        public static readonly List<string> attributesToIgnore = new List<string>
        {
            "style:name", "style:family", "style:font-size-asian", "style:font-size-complex", "style:font-style-asian", "style:font-style-complex",
            "style:font-weight-asian", "style:font-weight-complex", "style:text-underline-color", "style:parent-style-name", "style:class",
            "style:country-asian", "style:country-complex", "style:text-line-through-type", "style:text-line-through-width", "style:text-line-through-text",
            "style:text-overline-color", "style:list-style-name", "style:justify-single-word", "fo:text-align",
            "style:list-style-name", "style:justify-single-word", "text:number-lines", "text:line-number", "style:position", "style:type", "style:display-name",
            "style:next-style-name", "fo:margin-top", "fo:margin-bottom", "fo:keep-with-next", "style:default-outline-level",
            "fo:hyphenation-ladder-count", "fo:hyphenate", "fo:hyphenation-remain-char-count", "fo:hyphenation-push-char-count", "fo:line-height", "style:master-page-name",
            "style:page-number", "fo:break-before"
        };
        /// <summary>
        /// Maps ODF attribute names to short formatting names. TryAppendUnsupportedAttributes reads
        /// only the values, and any of them found in a group marks the tag as not hideable.
        /// </summary>
        public static readonly Dictionary<string, string> unsupportedFormatting = new Dictionary<string, string>
        {
            {"style:text-blinking", "blinking"},
            {"style:font-relief", "relief"},
            {"style:text-outline", "outline"},
            {"fo:text-shadow", "shadow"},
            {"style:text-rotation-angle", "rotation-angle"},
            {"style:text-rotation-scale", "rotation-scale"}
        };
        #endregion

        #endregion
    }
}
