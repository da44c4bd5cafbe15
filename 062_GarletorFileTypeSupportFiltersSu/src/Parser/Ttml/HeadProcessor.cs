/*
 * Reads the TTML head sections that hold reusable styles and regions, using the same XmlReader as
 * its caller. Each public method expects the reader to sit on the styling or layout start element.
 * It reads forward through the children and leaves the reader on the matching end tag, or at EOF.
 * Attributes are handed one at a time to the parser context, which fills an AttributesModel. Each
 * finished model is stored in the context under its xml:id, or under its plain id when xml:id is
 * missing or empty.
 */
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml
{
    public class HeadProcessor
    {
        private readonly TtmlParserContext _ttmlParserContext;
        private readonly XmlReader _xmlReader;

        public HeadProcessor(
            TtmlParserContext ttmlParserContext,
            XmlReader xmlReader)
        {
            _ttmlParserContext = ttmlParserContext;
            _xmlReader = xmlReader;
        }

        public void StoreStylesFromStyling()
        {
            // A self-closing styling element has no children and no end tag, so the loop below
            // would have nothing to stop at.
            if (_xmlReader.IsEmptyElement)
            {
                return;
            }
            do
            {
                _xmlReader.Read();
                // Matches on the local name, so a prefixed style element is collected too.
                if (_xmlReader.NodeType == XmlNodeType.Element && _xmlReader.LocalName == "style")
                {
                    var styleAttributes = new AttributesModel();
                    
                    var styleId = string.Empty;
                    var resultOfXmlId = _xmlReader.GetAttribute("xml:id");
                    if (resultOfXmlId != null)
                    {
                        styleId = resultOfXmlId;
                    }
                    if (string.IsNullOrEmpty(styleId))
                    {
                        styleId = _xmlReader.GetAttribute("id");
                    }
                    
                    // Each MoveToNextAttribute leaves the reader on one attribute, and
                    // AddStyleAttributeTo works from that position. The next Read then moves on
                    // past the element.
                    while (_xmlReader.MoveToNextAttribute())
                    {
                        _ttmlParserContext.AddStyleAttributeTo(styleAttributes);
                    }
                    
                    _ttmlParserContext.StyleAttributesByStyleId.Add(styleId, styleAttributes);
                }

            } while (!_xmlReader.EOF && _xmlReader.LocalName != "styling");
        }

        public void StoreStylesFromLayout()
        {
            if (_xmlReader.IsEmptyElement)
            {
                return;
            }
            do
            {
                _xmlReader.Read();
                
                // A non-empty region is consumed up to its end tag by ProcessRegionChildren.
                // Because of that, the region end tag is never matched here.
                if (_xmlReader.LocalName == "region")
                {
                    var regionAttributes = new AttributesModel();
                    
                    var regionId = string.Empty;
                    var resultOfXmlId = _xmlReader.GetAttribute("xml:id");
                    if (resultOfXmlId != null)
                    {
                        regionId = resultOfXmlId;
                    }
                    if (string.IsNullOrEmpty(regionId))
                    {
                        regionId = _xmlReader.GetAttribute("id");
                    }

                    ProcessRegionAttributes(regionAttributes);

                    // The attribute loop leaves the reader on an attribute, where IsEmptyElement
                    // is false. Moving back to the element makes the self-closing check below
                    // correct.
                    _xmlReader.MoveToElement();

                    if (!_xmlReader.IsEmptyElement)
                    {
                        ProcessRegionChildren(regionAttributes);
                    }
                    _ttmlParserContext.RegionAttributesByRegionId.Add(regionId, regionAttributes);
                }

            } while (!_xmlReader.EOF && _xmlReader.LocalName != "layout");
        }

        private void ProcessRegionAttributes(AttributesModel regionAttributes)
        {
            while (_xmlReader.MoveToNextAttribute())
            {
                _ttmlParserContext.AddStyleAttributeTo(regionAttributes);
            }

            // GetAttribute still works while the reader is on an attribute. Styles referenced by
            // the region are merged only after all of its own attributes were added.
            var resultOfStyle = _xmlReader.GetAttribute("style");
            if (resultOfStyle != null)
            {
                _ttmlParserContext.UnionStyles(regionAttributes, resultOfStyle);
            }
        }
        /// <summary>
        /// Reads up to the node named region, which is the region's end tag. Along the way the
        /// attributes of every nested style node are added to the region's model in document order.
        /// </summary>
        private void ProcessRegionChildren(AttributesModel regionAttributes)
        {
            do
            {
                _xmlReader.Read();

                if (_xmlReader.LocalName != "style")
                {
                    continue;
                }

                while (_xmlReader.MoveToNextAttribute())
                {
                    _ttmlParserContext.AddStyleAttributeTo(regionAttributes);
                }

            } while (_xmlReader.LocalName != "region");
        }
    }
}
