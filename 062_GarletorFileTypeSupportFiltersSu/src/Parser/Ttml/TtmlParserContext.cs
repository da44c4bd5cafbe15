/*
 * Holds the parsing state while an XmlReader walks a TTML document. It keeps timing parameters
 * from the root element, the values of the root's attributes, named style and region attribute
 * sets, and a stack of effective attributes for the open elements. For each element,
 * StoreCurrentAttributesModel reads its attributes and combines the inline values with the
 * referenced styles and region. For elements other than spans it also adds the parent's model,
 * then pushes the result. PopLastAttributesModel must be called as each element closes, so that
 * CurrentAttributesModel reflects the parent again. Every method reads the reader's current node,
 * so each call must happen while the reader is on the element in question.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml
{
    public class TtmlParserContext
    {
        public string LastEndTimeStamp { get; set; } = "00:00:00.000";
        private readonly XmlReader _xmlReader;
        /// <summary>
        /// Stack.Peek throws InvalidOperationException when no element's model has been stored.
        /// </summary>
        public AttributesModel CurrentAttributesModel => _attributesModelStack.Peek();
        public List<string> RootNamespacesUri { get; set; }
        /// <summary>
        /// Both dictionaries are read by direct indexing, so a style or region id that has not been
        /// stored throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, AttributesModel> StyleAttributesByStyleId { get; }
        public Dictionary<string, AttributesModel> RegionAttributesByRegionId { get; }
        public int FrameRate { get; private set; }
        public int SubFrameRate { get; private set; }
        public int FrameMultiplier { get; private set; }
        public int TickRate { get; private set; }
        private readonly Stack<AttributesModel> _attributesModelStack;
        private const int DefaultFrameRate = 30;
        private const int DefaultSubFrameRate = 1;
        private const int DefaultFrameMultiplier = 1;
        private const int DefaultFontSize = 10;
        public TtmlParserContext(XmlReader xmlReader)
        {
            _xmlReader = xmlReader;
            _attributesModelStack = new Stack<AttributesModel>();
            RootNamespacesUri = new List<string>();
            StyleAttributesByStyleId = new Dictionary<string, AttributesModel>();
            RegionAttributesByRegionId = new Dictionary<string, AttributesModel>();
        }

        public void ProcessRootNode()
        {
            // TryParse leaves 0 for a missing or invalid attribute, and 0 is then treated as
            // absent.
            int.TryParse(_xmlReader.GetAttribute("ttp:subFrameRate"), out var subFrameRate);
            int.TryParse(_xmlReader.GetAttribute("ttp:frameRate"), out var frameRate);
            int.TryParse(_xmlReader.GetAttribute("ttp:frameRateMultiplier"), out var frameRateMultiplier);
            int.TryParse(_xmlReader.GetAttribute("ttp:tickRate"), out var tickRate);
            SubFrameRate = subFrameRate != 0 ? subFrameRate : DefaultSubFrameRate;
            FrameRate = frameRate != 0 ? frameRate : DefaultFrameRate;
            FrameMultiplier = frameRateMultiplier != 0 ? frameRateMultiplier : DefaultFrameMultiplier;
            // An explicit tickRate wins. Otherwise, if a frameRate was given, the tick rate is
            // FrameRate * SubFrameRate (for example, frameRate 25 with no subFrameRate gives 25 *
            // 1 = 25). Without either, it is 1.
            TickRate = tickRate != 0
                ? tickRate
                : frameRate != 0 ? FrameRate * SubFrameRate : 1;

            // Records the value of every root attribute, so a namespace URI found here makes
            // ProcessAttribute leave the URI out of metadata keys.
            while (_xmlReader.MoveToNextAttribute())
            {
                if (!RootNamespacesUri.Contains(_xmlReader.Value))
                    RootNamespacesUri.Add(_xmlReader.Value);
            }
        }

        /// <summary>
        /// Store style and region styles, ITagPair styles and spans in an AttributesModel and store in the attributes model stack
        /// </summary>
        /// <param name="spanTagPair"></param>
        public void StoreCurrentAttributesModel(ITagPair spanTagPair = null)
        {
            var inlineAttributesByAttributes = new AttributesModel();
            var attributesForTagPair = new StringBuilder();
            while (_xmlReader.MoveToNextAttribute()) ProcessAttribute(spanTagPair, inlineAttributesByAttributes, attributesForTagPair);
            _xmlReader.MoveToElement(); // move back to the element that has the attributes
            if (spanTagPair != null)
            {
                // The rebuilt span tag keeps only region and style attributes in its content;
                // every attribute is stored as metadata as well.
                spanTagPair.StartTagProperties.TagContent = string.Format(CultureInfo.InvariantCulture, "<span{0}>", attributesForTagPair);
            }
            SetCurrentAttributesModel(inlineAttributesByAttributes, spanTagPair != null);
        }

        private void ProcessAttribute(IAbstractTag spanTagPair, AttributesModel inlineAttributesByAttributes, StringBuilder attributesForTagPair)
        {
            // Every attribute feeds the attributes model, whether or not a span tag pair is being
            // built.
            AddStyleAttributeTo(inlineAttributesByAttributes);
            if (spanTagPair != null)
            {
                if (_xmlReader.Name == "region")
                {
                    attributesForTagPair.Append(" region=\"" + _xmlReader.Value + "\"");
                }
                else if (_xmlReader.Name == "style")
                {
                    attributesForTagPair.Append(" style=\"" + _xmlReader.Value + "\"");
                }
                // An attribute in a root namespace gives a key like "Attribute=tts>color"; any
                // other gets its namespace URI appended after another '>'.
                var metadata = RootNamespacesUri.Contains(_xmlReader.NamespaceURI) ?
                    "Attribute=" + _xmlReader.Prefix + ">" + _xmlReader.LocalName :
                    "Attribute=" + _xmlReader.Prefix + ">" + _xmlReader.LocalName + ">" + _xmlReader.NamespaceURI;

                spanTagPair.TagProperties.SetMetaData(metadata, _xmlReader.Value);
            }
        }

        /// <summary>
        /// Merges the styles that a style attribute lists into target. The attribute may list
        /// several ids; later ids take precedence, so they are merged first.
        /// </summary>
        public void UnionStyles(AttributesModel target, string styleIds)
        {
            foreach (var id in Enumerable.Reverse(styleIds.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)))
                target.Union(StyleAttributesByStyleId[id]);
        }

        private void SetCurrentAttributesModel(AttributesModel inlineNodeAttributes, bool isSpan)
        {
            var styleAttributes = new AttributesModel();
            var regionAttributes = new AttributesModel();
            var styleId = _xmlReader.GetAttribute("style");
            if (styleId != null) UnionStyles(styleAttributes, styleId);
            var regionId = _xmlReader.GetAttribute("region");
            if (regionId != null) regionAttributes = RegionAttributesByRegionId[regionId];

            // Inline values are combined first, then the referenced styles, then the region.
            var currentAttributesModel = inlineNodeAttributes
                .Union(styleAttributes)
                .Union(regionAttributes);

            // A span does not take on its parent's model; any other element with an open parent is
            // combined with the model on top of the stack.
            var attributesIncludingInheritedOnes = _attributesModelStack.Count > 0 && !isSpan
                ? currentAttributesModel.Union(_attributesModelStack.Peek())
                : currentAttributesModel;

            _attributesModelStack.Push(attributesIncludingInheritedOnes);
        }

        public void PopLastAttributesModel()
        {
            // Each call must match one earlier StoreCurrentAttributesModel call, or the stack gets
            // out of step with the element tree.
            _attributesModelStack.Pop();
        }

        public void AddStyleAttributeTo(AttributesModel attributesModel)
        {
            switch (_xmlReader.Name)
            {
                case "begin":
                    attributesModel.Begin = _xmlReader.Value;
                    break;
                case "end":
                    attributesModel.End = _xmlReader.Value;
                    break;
                case "dur":
                    attributesModel.Dur = _xmlReader.Value;
                    break;
                case "tts:fontSize":
                    ConvertFontSizeAttribute(attributesModel);
                    break;
                case "tts:fontFamily":
                    attributesModel.FontFamily = _xmlReader.Value;
                    break;
                case "tts:fontWeight":
                    attributesModel.Bold = _xmlReader.Value == "bold";
                    break;
                case "tts:fontStyle":
                    attributesModel.Italic = _xmlReader.Value == "italic" || _xmlReader.Value == "oblique";
                    break;
                case "tts:color":
                    attributesModel.FontColor = ConvertAttributeToColor();
                    break;
                case "tts:backgroundColor":
                    attributesModel.BackgroundColor = ConvertAttributeToColor();
                    break;
                case "tts:direction":
                    attributesModel.TextDirection = _xmlReader.Value;
                    break;
                case "tts:textDecoration":
                    ConvertTextDecorationAttribute(attributesModel);
                    break;
                case "tts:fontVariant":
                    // Other fontVariant values leave TextPosition unchanged.
                    if (_xmlReader.Value == "super") attributesModel.TextPosition = new TextPosition(TextPosition.SuperSub.Superscript);
                    else if (_xmlReader.Value == "sub") attributesModel.TextPosition = new TextPosition(TextPosition.SuperSub.Subscript);
                    break;
            }
        }

        private void ConvertFontSizeAttribute(AttributesModel attributesModel)
        {
            // Each length-and-unit pair in the value is converted to points, and the results are
            // averaged. For "24px 1.5em": 24 * 0.75 = 18 and 1.5 * 10 = 15, so (18 + 15) / 2 =
            // 16.5.
            var fontLengthRegex = new Regex(@"((?<length>\d*(.\d+)?)(?<unit>(px|em|c|%)))");
            var matches = fontLengthRegex.Matches(_xmlReader.Value);
            var fontSize = 0.0;
            foreach (Match match in matches)
            {
                switch (match.Groups["unit"].Value)
                {
                    case "px":
                        fontSize += ConvertPxToPt(match.Groups["length"].Value);
                        break;
                    case "em":
                        fontSize += ConvertValueToPt(match.Groups["length"].Value);
                        break;
                    case "c":
                        fontSize += ConvertValueToPt(match.Groups["length"].Value);
                        break;
                    case "%":
                        fontSize += ConvertPercentageToPt(match.Groups["length"].Value);
                        break;
                }
            }
            //getting the average value of the specified em/px/c units
            fontSize /= matches.Count;
            attributesModel.FontSize = (float)Math.Round(fontSize, 2);
        }

        private static double ConvertValueToPt(string value)
        {
            // The em and c units are scaled by DefaultFontSize, so 1.5 becomes 15.
            return double.Parse(value, CultureInfo.InvariantCulture) * DefaultFontSize;
        }
        private static double ConvertPercentageToPt(string percentage)
        {
            return double.Parse(percentage, CultureInfo.InvariantCulture) / 100 * DefaultFontSize;
        }

        private static double ConvertPxToPt(string pixelValue)
        {
            // Uses 0.75 points per pixel, the usual ratio of 72 points to 96 pixels per inch.
            const double scale = 0.75;
            return double.Parse(pixelValue, CultureInfo.InvariantCulture) * scale;
        }

        private void ConvertTextDecorationAttribute(AttributesModel attributesModel)
        {
            // When both forms appear, the "no" form wins; when neither appears, the field keeps
            // its value.
            if (_xmlReader.Value.Contains("noUnderline")) attributesModel.Underline = false;
            else if (_xmlReader.Value.Contains("underline")) attributesModel.Underline = true;

            if (_xmlReader.Value.Contains("noLineThrough")) attributesModel.StrikeThrough = false;
            else if (_xmlReader.Value.Contains("lineThrough")) attributesModel.StrikeThrough = true;
        }

        private Color ConvertAttributeToColor()
        {
            if (_xmlReader.Value.StartsWith("#", StringComparison.Ordinal))
            {
                // Exactly six hex digits after the '#' are read as RGB; any other length goes to
                // the ARGB reader.
                var hexColor = _xmlReader.Value.Split('#')[1];
                if (hexColor.Length == 6) return ColorUtils.FromRgb(hexColor);
                return ColorUtils.FromArgb(hexColor);
            }

            // Values that do not start with '#' or "rgb" are treated as color names.
            return _xmlReader.Value.StartsWith("rgba", StringComparison.Ordinal) || _xmlReader.Value.StartsWith("rgb", StringComparison.Ordinal) ? ColorUtils.FromRgbaAttributes(_xmlReader.Value) : Color.FromName(_xmlReader.Value);
        }
    }
}
