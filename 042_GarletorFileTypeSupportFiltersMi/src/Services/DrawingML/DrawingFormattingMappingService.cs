/*
 * Maps DrawingML run formatting onto WordprocessingML run properties, one w:rPr child per markup
 * string. Each metadata value is either markup, whose first element is parsed with
 * ParseStringToEntitiesService, or an attribute text whose quoted value is mapped by its key
 * through the FormattingMappingConstants tables. Font elements are gathered and written together
 * as a single w:rFonts at the head of the result. Solid fills become w:color, taken from a direct
 * RGB value or a theme colour. BuildAttribute and BuildTag build DrawingML markup independently of
 * the mapping.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
    /// <summary>
    /// Turns DrawingML run properties (attributes of a:rPr kept as "name=\"value\"", children as
    /// their markup) into WordprocessingML run properties (w:rPr children), and builds DrawingML
    /// markup.
    /// </summary>
    internal class DrawingFormattingMappingService
    {
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

        public DrawingFormattingMappingService(ParseStringToEntitiesService parseStringToEntitiesService)
        {
            _parseStringToEntitiesService = parseStringToEntitiesService;
        }

        /// <summary>
        /// The key matters only for attribute texts; for markup values the element name decides the
        /// mapping.
        /// </summary>
        public virtual List<string> TransformMetadataToWordprocessingML(IEnumerable<KeyValuePair<string, string>> drawingMetadata)
        {
            var wordFormatting = new List<string>();
            var fonts = new List<string>();
            foreach (var metadata in drawingMetadata)
            {
                // Empty values produce nothing.
                if (string.IsNullOrEmpty(metadata.Value))
                {
                    continue;
                }

                if (metadata.Value.StartsWith("<"))
                {
                    var entity = _parseStringToEntitiesService.GetFirstEntity(metadata.Value);
                    // Only the first element of the markup is looked at: font elements the map
                    // knows add one attribute to the shared w:rFonts, a:solidFill adds a w:color,
                    // and any other markup is dropped.
                    if (entity != null && FormattingMappingConstants.DrawingToWordFontFaceMap.TryGetValue(entity.Name, out var fontAttribute))
                    {
                        var typeface = entity.GetAttributeValue("typeface");
                        if (!string.IsNullOrEmpty(typeface))
                        {
                            fonts.Add(string.Format("{0}=\"{1}\"", fontAttribute, System.Security.SecurityElement.Escape(typeface)));
                            // A typeface mapped to w:ascii is repeated as w:hAnsi, so both
                            // attributes carry the same font.
                            if (fontAttribute == "w:ascii")
                            {
                                fonts.Add(string.Format("w:hAnsi=\"{0}\"", System.Security.SecurityElement.Escape(typeface)));
                            }
                        }
                    }
                    else if (entity != null && entity.Name == "a:solidFill")
                    {
                        var color = ColorOf(metadata.Value);
                        if (color != null)
                        {
                            wordFormatting.Add(color);
                        }
                    }

                    continue;
                }

                // Example: the value "b=\"1\"" under key "b" gives "1", which TransformAttribute
                // turns into the bold tag of the map.
                var attributeValue = AttributeValue(metadata.Value);
                var wordProperty = TransformAttribute(metadata.Key, attributeValue);
                if (wordProperty != null)
                {
                    wordFormatting.Add(wordProperty);
                }
            }

            // All fonts end up in one w:rFonts placed first in the list, whatever order the font
            // elements came in.
            if (fonts.Count > 0)
            {
                wordFormatting.Insert(0, string.Format("<w:rFonts {0}/>", string.Join(" ", fonts)));
            }

            return wordFormatting;
        }

        /// <summary>
        /// "name=\"value\"".
        /// </summary>
        public virtual string BuildAttribute(string name, string value)
        {
            // A null value is written as an empty attribute value, and the value is escaped for
            // XML.
            return string.Format("{0}=\"{1}\"", name, System.Security.SecurityElement.Escape(value ?? string.Empty));
        }

        /// <summary>
        /// The markup of a tag of the type with the attributes (built by BuildAttribute).
        /// </summary>
        public virtual string BuildTag(string name, EntityType entityType, IEnumerable<string> attributes)
        {
            // End tags take no attributes; any that are passed are ignored.
            if (entityType == EntityType.EndTag)
            {
                return string.Format("</{0}>", name);
            }

            // Example: name "a:rPr", EmptyTag and the attribute "b=\"1\"" give "<a:rPr b=\"1\"/>";
            // a start tag ends in ">" instead.
            var tag = new StringBuilder("<").Append(name);
            foreach (var attribute in attributes ?? Enumerable.Empty<string>())
            {
                tag.Append(' ').Append(attribute);
            }

            return tag.Append(entityType == EntityType.EmptyTag ? "/>" : ">").ToString();
        }

        private static string TransformAttribute(string name, string value)
        {
            if (value == null)
            {
                return null;
            }

            // Anything but "0" and "false" counts as on, so "1", "true" and any other text write
            // the bare tag; the off case writes w:val="0" explicitly.
            var isOn = value != "0" && value != "false";
            switch (name)
            {
                case "b":
                case "i":
                    return isOn ? string.Format("<{0}/>", FormattingMappingConstants.DrawingToWordFormattingMetadataMap[name])
                                : string.Format("<{0} w:val=\"0\"/>", FormattingMappingConstants.DrawingToWordFormattingMetadataMap[name]);
                case "strike":
                    // A strike or cap value absent from its map writes nothing.
                    return FormattingMappingConstants.DrawingToWordStrikethroughMap.TryGetValue(value, out var strike) ? string.Format("<{0}/>", strike) : null;
                case "cap":
                    return FormattingMappingConstants.DrawingToWordCapitalizationMap.TryGetValue(value, out var caps) ? string.Format("<{0}/>", caps) : null;
                case "u":
                    // An underline value the map lacks is written unchanged as w:val.
                    return string.Format("<w:u w:val=\"{0}\"/>", FormattingMappingConstants.DrawingToWordDifferingUnderlineTypeMap.TryGetValue(value, out var underline) ? underline : value);
                case "sz":
                    // The size is divided by DrawingToRegularFontSizeRatio and the int cast
                    // truncates the result toward zero; an unparsable size writes nothing.
                    return double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var size)
                        ? string.Format("<w:sz w:val=\"{0}\"/>", ((int)(size / FormattingMappingConstants.DrawingToRegularFontSizeRatio)).ToString(CultureInfo.InvariantCulture))
                        : null;
                case "baseline":
                    // Only the sign picks the position: "30000" gives superscript and "-25000"
                    // gives subscript, while zero or a non-numeric value writes nothing.
                    if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var baseline) || baseline == 0)
                    {
                        return null;
                    }

                    return string.Format("<w:vertAlign w:val=\"{0}\"/>", baseline > 0 ? "superscript" : "subscript");
                default:
                    return null;
            }
        }

        /// <summary>
        /// An a:srgbClr anywhere in the fill wins over an a:schemeClr, even one that comes first; a
        /// scheme value the theme map lacks yields no colour.
        /// </summary>
        private string ColorOf(string solidFill)
        {
            var entities = _parseStringToEntitiesService.ParseStreamToEntities(solidFill);
            var rgbColor = entities.FirstOrDefault(entity => entity.Name == "a:srgbClr");
            if (rgbColor != null)
            {
                return string.Format("<w:color w:val=\"{0}\"/>", rgbColor.GetAttributeValue("val"));
            }

            var schemeColor = entities.FirstOrDefault(entity => entity.Name == "a:schemeClr");
            var schemeColorValue = schemeColor?.GetAttributeValue("val");
            return schemeColorValue != null && FormattingMappingConstants.DrawingToWordThemeColorMap.TryGetValue(schemeColorValue, out var themeColor)
                ? string.Format("<w:color w:val=\"auto\" w:themeColor=\"{0}\"/>", themeColor)
                : null;
        }

        /// <summary>
        /// The value of an attribute kept as "name=\"value\""; the text itself when it is not one.
        /// </summary>
        private static string AttributeValue(string attribute)
        {
            // Example: "b=\"1\"" has quotes at 1 and 3 and gives "1"; "lang=\"\"" gives an empty
            // string; text with fewer than two quotes is returned whole.
            var start = attribute.IndexOf('"');
            var end = attribute.LastIndexOf('"');
            return start >= 0 && end > start ? attribute.Substring(start + 1, end - start - 1) : attribute;
        }
    }
}
