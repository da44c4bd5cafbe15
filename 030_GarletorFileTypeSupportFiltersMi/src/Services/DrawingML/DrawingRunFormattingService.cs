/*
 * Turns a DrawingML run properties element into a bilingual formatting group and builds the "cf"
 * tag pair that carries it. MapFormatting passes each attribute of the run properties through
 * MapAttribute, then adds the font name chosen by the font name service and a text color read from
 * a solidFill child, looking scheme colors up in the theme context. Every formatting item added
 * also gets a name="value" string, so the formatting group and the tag content list stay in step.
 * BuildFormattingTagPair creates a bare tag pair and hands it to SetFormatting, which can also
 * refresh an existing tag pair.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    /// <summary>
    /// Maps DrawingML run properties to the bilingual formatting shown for the text, and builds the
    /// content formatting tag pairs that carry them: the tag pair keeps the run properties' markup,
    /// so that the writer can write them back.
    /// </summary>
    internal class DrawingRunFormattingService
    {
        /// <summary>
        /// Metadata key that marks a tag pair as a content formatting tag pair; SetFormatting
        /// always sets it to bool.TrueString.
        /// </summary>
        private const string ContentFormattingTagPairTypeKey = "ContentFormattingTagPairTypeKey";

        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly DrawingFontNameService _drawingFontNameService;
        private readonly ThemeContext _themeContext;

        public DrawingRunFormattingService(GarletorFrameworkService garletorFrameworkService, DrawingFontNameService drawingFontNameService, ThemeContext themeContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _drawingFontNameService = drawingFontNameService;
            _themeContext = themeContext;
        }

        /// <summary>
        /// The formatting the run properties show, and the names and values of the attributes
        /// that the tag pair's content lists.
        /// </summary>
        public virtual DrawingFormattingMappingResult MapFormatting(DrawingRunProperties runProperties)
        {
            var result = new DrawingFormattingMappingResult();
            // Null or empty run properties give an empty result, which SetFormatting turns into
            // the plain "<cf>" tag content.
            if (runProperties == null || runProperties.IsEmpty)
            {
                return result;
            }

            // Attributes are mapped in document order and unknown ones are skipped, so the tag
            // content lists them in that order, with font name and color always last.
            foreach (var attribute in runProperties.RunPropertiesEntity.Attributes)
            {
                var formattingItem = MapAttribute(attribute.LocalName, attribute.Value);
                if (formattingItem != null)
                {
                    result.FormattingGroup.Add(formattingItem);
                    // Each entry is the item's formatting name followed by its string value in
                    // quotes, written with the invariant culture so the format does not depend on
                    // the machine's locale.
                    result.CfTagContentAttributes.Add(string.Format(CultureInfo.InvariantCulture, "{0}=\"{1}\"", formattingItem.FormattingName, formattingItem.StringValue));
                }
            }

            // A null or empty font name adds nothing, so no FontName item appears in the result.
            var fontName = _drawingFontNameService.GetApplicableFontName(runProperties);
            if (!string.IsNullOrEmpty(fontName))
            {
                result.FormattingGroup.Add(new FontName(fontName));
                result.CfTagContentAttributes.Add(string.Format(CultureInfo.InvariantCulture, "{0}=\"{1}\"", FontName.Name, fontName));
            }

            // The color comes only from a solidFill child; runs filled in another way get no
            // TextColor item.
            var color = GetTextColor(runProperties);
            if (color.HasValue)
            {
                var textColor = new TextColor(color.Value);
                result.FormattingGroup.Add(textColor);
                result.CfTagContentAttributes.Add(string.Format(CultureInfo.InvariantCulture, "{0}=\"{1}\"", TextColor.Name, textColor.StringValue));
            }

            return result;
        }

        /// <summary>
        /// A content formatting tag pair for the run properties.
        /// </summary>
        public virtual ITagPair BuildFormattingTagPair(DrawingRunProperties runProperties)
        {
            // The "<cf>" content is only a starting value; SetFormatting replaces it with the tag
            // content that lists the attributes.
            var startTagProperties = _garletorFrameworkService.CreateStartTagProperties("<cf>");
            startTagProperties.DisplayText = "cf";
            // Only the start tag gets a segmentation hint; both tags may be hidden in the editor.
            startTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            startTagProperties.CanHide = true;

            var endTagProperties = _garletorFrameworkService.CreateEndTagProperties("</cf>");
            endTagProperties.DisplayText = "cf";
            endTagProperties.CanHide = true;

            var tagPair = _garletorFrameworkService.CreateTagPair(startTagProperties, endTagProperties);
            SetFormatting(tagPair, runProperties);
            return tagPair;
        }

        /// <summary>
        /// Sets the tag pair's formatting, content and run properties markup to those of the run
        /// properties.
        /// </summary>
        public virtual void SetFormatting(ITagPair tagPair, DrawingRunProperties runProperties)
        {
            var mappingResult = MapFormatting(runProperties);
            // Example: the entries b="…" and sz="…" give "<cf b="…" sz="…">", and an empty list
            // gives "<cf>".
            var attributes = string.Join(" ", mappingResult.CfTagContentAttributes);
            tagPair.StartTagProperties.TagContent = attributes.Length == 0 ? "<cf>" : "<cf " + attributes + ">";
            tagPair.StartTagProperties.Formatting = mappingResult.FormattingGroup;
            tagPair.TagProperties.SetMetaData(ContentFormattingTagPairTypeKey, bool.TrueString);
            // When runProperties is null, an empty string is stored, so the key is always present
            // on the tag pair.
            tagPair.TagProperties.SetMetaData(DrawingFormattingConstants.DrawingContentFormattingMetaKey, runProperties?.ToTagContent() ?? string.Empty);

            // The symbol typeface and language keys are set only when they have a value; otherwise
            // any value already on the tag pair under those keys is left as it is.
            var symbolTypeFace = runProperties?.DrawingFont.SymbolFontTypeFace;
            if (!string.IsNullOrEmpty(symbolTypeFace))
            {
                tagPair.TagProperties.SetMetaData(DrawingFormattingConstants.SymbolTypefaceMetaKey, symbolTypeFace);
            }

            var language = runProperties?.RunPropertiesEntity?.GetAttributeValue(DrawingFormattingConstants.LanguageAttribute);
            if (!string.IsNullOrEmpty(language))
            {
                tagPair.TagProperties.SetMetaData(DrawingFormattingConstants.RunLanguageMetaKey, language);
            }
        }

        /// <summary>
        /// Returns null for attributes it does not know and for numbers that cannot be parsed, and
        /// MapFormatting skips those.
        /// </summary>
        private static IFormattingItem MapAttribute(string localName, string value)
        {
            switch (localName)
            {
                case DrawingFormattingConstants.BoldAttribute:
                    return new Bold(IsTrue(value));
                case DrawingFormattingConstants.ItalicAttribute:
                    return new Italic(IsTrue(value));
                case DrawingFormattingConstants.UnderlineAttribute:
                    // Any underline value other than "none" counts as underlined, including a
                    // missing (null) value.
                    return new Underline(value != "none");
                case DrawingFormattingConstants.StrikethroughAttribute:
                    return new Strikethrough(value != DrawingFormattingConstants.NoStrikethroughAttributeValue);
                // Example: "1800" gives a size of 18, and "2450" gives 24.5. A non-integer value
                // such as "18.5" fails to parse and gives no size item.
                case DrawingFormattingConstants.FontSizeAttribute:
                    // Sizes are written in hundredths of a point.
                    return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var size)
                        ? new FontSize(size / 100f)
                        : null;
                case DrawingFormattingConstants.BaselineAttribute:
                    // Example: a value of "30000" gives superscript and "-25000" gives subscript,
                    // while "0" or an unparsable value gives no position item.
                    return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var baseline) && baseline != 0
                        ? new TextPosition(baseline > 0 ? TextPosition.SuperSub.Superscript : TextPosition.SuperSub.Subscript)
                        : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only "1" and a case-insensitive "true" count as true; "0", null and anything else give
        /// false.
        /// </summary>
        private static bool IsTrue(string value)
        {
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        private Color? GetTextColor(DrawingRunProperties runProperties)
        {
            // Skip(1) passes over solidFill's own start tag, so the first start or empty tag after
            // it is taken as the color element.
            var solidFill = runProperties.ChildTags.FirstOrDefault(childTag => childTag.LocalName == "solidFill");
            var colorEntity = solidFill?.Entities.Skip(1).FirstOrDefault(entity => entity.IsStartOrEmptyTag());
            if (colorEntity == null)
            {
                return null;
            }

            string hexColor;
            // srgbClr reads the value attribute and sysClr reads the last color attribute, while
            // schemeClr resolves through the theme; any other color kind gives no color.
            switch (colorEntity.LocalName)
            {
                case "srgbClr":
                    hexColor = colorEntity.GetAttributeValue(DrawingFormattingConstants.ValueAttribute);
                    break;
                case "sysClr":
                    hexColor = colorEntity.GetAttributeValue(DrawingFormattingConstants.LastColorAttribute);
                    break;
                case "schemeClr":
                    // A scheme color name that does not parse gives no color and is never looked
                    // up in the theme.
                    hexColor = SchemeColor.TryParse(colorEntity.GetAttributeValue(DrawingFormattingConstants.ValueAttribute), out var schemeColor)
                        ? _themeContext.GetSchemeColor(schemeColor)
                        : null;
                    break;
                default:
                    hexColor = null;
                    break;
            }

            // Example: "FF0000" parses to 0xFF0000, which gives red 255, green 0 and blue 0 at
            // full alpha. Only the low 24 bits are used, and a value that is not hex gives null.
            return hexColor != null && int.TryParse(hexColor, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var rgb)
                ? Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF)
                : null;
        }
    }
}
