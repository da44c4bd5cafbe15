/*
 * For each metadata entry, the service parses the stored markup, takes its first element, and maps
 * that one Word run property to zero or more DrawingML fragments. The fragments of all entries are
 * collected into one list in input order. A fragment is either a name="value" attribute string or
 * child element markup, and the caller tells them apart by their form. Entries with an empty value
 * or no parseable element are skipped, and so are properties the switch does not handle.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Turns WordprocessingML run properties (kept as the markup of each w:rPr child, under its
    /// name) into DrawingML run properties: attributes of a:rPr ("b=\"1\"") and its children
    /// ("&lt;a:latin typeface=\"Arial\"/&gt;"), for text of a drawing written with the formatting
    /// a translator applied.
    /// </summary>
    internal class WordFormattingMappingService
    {
        /// <summary>
        /// Maps Word highlight names to six-digit RGB hex for a:srgbClr. Names that are not listed,
        /// "none" among them, produce no highlight.
        /// </summary>
        private static readonly Dictionary<string, string> HighlightColors = new Dictionary<string, string>
        {
            { "black", "000000" }, { "blue", "0000FF" }, { "cyan", "00FFFF" }, { "green", "00FF00" }, { "magenta", "FF00FF" },
            { "red", "FF0000" }, { "yellow", "FFFF00" }, { "white", "FFFFFF" }, { "darkBlue", "000080" }, { "darkCyan", "008080" },
            { "darkGreen", "008000" }, { "darkMagenta", "800080" }, { "darkRed", "800000" }, { "darkYellow", "808000" },
            { "darkGray", "808080" }, { "lightGray", "C0C0C0" }
        };

        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

        public WordFormattingMappingService(ParseStringToEntitiesService parseStringToEntitiesService)
        {
            _parseStringToEntitiesService = parseStringToEntitiesService;
        }

        public virtual List<string> TransformMetadataToDrawingML(IEnumerable<KeyValuePair<string, string>> wordMetadata)
        {
            var drawingFormatting = new List<string>();
            foreach (var metadata in wordMetadata)
            {
                var entity = string.IsNullOrEmpty(metadata.Value) ? null : _parseStringToEntitiesService.GetFirstEntity(metadata.Value);
                if (entity == null)
                {
                    continue;
                }

                drawingFormatting.AddRange(Transform(entity));
            }

            return drawingFormatting;
        }

        private IEnumerable<string> Transform(Entity entity)
        {
            // A toggle with no w:val counts as on. Only "0", "false", "off" and "none" turn it
            // off, so w:b with w:val="true" gives b="1" and with w:val="0" gives b="0".
            var value = entity.GetAttributeValue("w:val");
            var isOn = value == null || (value != "0" && value != "false" && value != "off" && value != "none");
            switch (entity.Name)
            {
                case "w:b":
                case "w:i":
                    yield return Attribute(FormattingMappingConstants.WordToDrawingFormattingMetadataMap[entity.Name], isOn ? "1" : "0");
                    break;
                case "w:strike":
                case "w:dstrike":
                    // w:strike and w:dstrike both map to the single strike attribute. If both are
                    // present, two strike attributes are produced. An off value writes noStrike
                    // rather than nothing.
                    yield return Attribute("strike", isOn ? FormattingMappingConstants.WordToDrawingStrikethroughMap[entity.Name] : "noStrike");
                    break;
                case "w:caps":
                case "w:smallCaps":
                    // caps and smallCaps share the cap attribute, and an off value writes
                    // cap="none".
                    yield return Attribute("cap", isOn ? FormattingMappingConstants.WordToDrawingCapitalizationMap[entity.Name] : "none");
                    break;
                case "w:u":
                    if (value != null)
                    {
                        // Underline styles whose DrawingML name differs are looked up in the map.
                        // Any other value passes through unchanged. A w:u with no w:val writes
                        // nothing.
                        yield return Attribute("u", FormattingMappingConstants.WordToDrawingDifferingUnderlineTypeMap.TryGetValue(value, out var underline) ? underline : value);
                    }

                    break;
                case "w:sz":
                    // The size is divided by the ratio and truncated toward zero by the int cast.
                    // A missing or non-numeric w:val writes nothing.
                    if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var size))
                    {
                        yield return Attribute("sz", ((int)(size / FormattingMappingConstants.RegularToDrawingFontSizeRatio)).ToString(CultureInfo.InvariantCulture));
                    }

                    break;
                case "w:vertAlign":
                    if (value != null && FormattingMappingConstants.VertAlignToBaselineMap.TryGetValue(value, out var baseline))
                    {
                        yield return Attribute("baseline", baseline);
                    }

                    break;
                case "w:color":
                    // A theme color that is in the map takes precedence and is written as a scheme
                    // color. A theme color that is not in the map falls back to w:val. The value
                    // "auto" is dropped, and any other w:val is written as given.
                    var themeColor = entity.GetAttributeValue("w:themeColor");
                    if (themeColor != null && FormattingMappingConstants.WordToDrawingThemeColorMap.TryGetValue(themeColor, out var schemeColor))
                    {
                        yield return string.Format("<a:solidFill><a:schemeClr val=\"{0}\"/></a:solidFill>", schemeColor);
                    }
                    else if (value != null && value != "auto")
                    {
                        yield return string.Format("<a:solidFill><a:srgbClr val=\"{0}\"/></a:solidFill>", value);
                    }

                    break;
                case "w:highlight":
                    if (value != null && HighlightColors.TryGetValue(value, out var highlight))
                    {
                        yield return string.Format("<a:highlight><a:srgbClr val=\"{0}\"/></a:highlight>", highlight);
                    }

                    break;
                case "w:rFonts":
                    // One element is written for each font slot in the map that is set on
                    // w:rFonts. The typeface is escaped because it goes into an attribute value.
                    foreach (var font in FormattingMappingConstants.WordToDrawingFontFaceMap)
                    {
                        var typeface = entity.GetAttributeValue(font.Key);
                        if (!string.IsNullOrEmpty(typeface))
                        {
                            yield return string.Format("<{0} typeface=\"{1}\"/>", font.Value, System.Security.SecurityElement.Escape(typeface));
                        }
                    }

                    break;
                case "w:rtl":
                    // Only an on w:rtl is written. An off one produces nothing rather than an
                    // explicit off.
                    if (isOn)
                    {
                        yield return "<a:rtl/>";
                    }

                    break;
            }
        }

        /// <summary>
        /// Builds one a:rPr attribute; for example, ("b", "1") gives b="1".
        /// </summary>
        private static string Attribute(string name, string value)
        {
            return string.Format("{0}=\"{1}\"", name, value);
        }
    }
}
