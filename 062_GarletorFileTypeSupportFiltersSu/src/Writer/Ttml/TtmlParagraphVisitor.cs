/*
 * Writes the content of one translated paragraph as TTML through the shared XmlWriterService. Text
 * is optionally line wrapped, and each line break becomes a br element. Tag pairs become span
 * elements that carry restored source attributes and tts styling for quick inserts or formatting.
 * Placeholders become hyphen characters, line breaks or plain text. A placeholder marked as
 * unsupported is replayed from the source nodes that SubtitleTtmlWriter recorded in the shared
 * ParagraphTagContext, found by line and position. The tag context is cleared at the end of each
 * paragraph.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Ttml;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer.Preview;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Ttml
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal class TtmlParagraphVisitor : ParagraphWriterVisitor
    {
        private readonly StringBuilder _paragraphContent;
        private readonly XmlWriterService _xmlWriterService;
        private readonly ParagraphTagContext _paragraphTagContext;
        private readonly Func<string, string> _getTargetValueForXmlLanguage;
        private LineWrapper _lineWrapper;

        /// <summary>
        /// The base class gets a fresh writer service. All of this visitor's output goes through
        /// the shared XmlWriterService instead.
        /// </summary>
        public TtmlParagraphVisitor(XmlWriterService xmlWriterService, ParagraphTagContext paragraphTagContext, Func<string, string> getTargetValueForXmlLanguage) : base(new WriterService())
        {
            _xmlWriterService = xmlWriterService;
            _paragraphTagContext = paragraphTagContext;
            _paragraphContent = new StringBuilder();
            _getTargetValueForXmlLanguage = getTargetValueForXmlLanguage;
        }

        public void VisitParagraph(IParagraph paragraph, int lineWrappingLength)
        {
            // A value of -1 means no wrapping. Otherwise a new wrapper per paragraph starts from a
            // line length of zero.
            if (lineWrappingLength != -1)
            {
                _lineWrapper = new LineWrapper(lineWrappingLength);
            }
            else
            {
                _lineWrapper = null;
            }

            foreach (IAbstractMarkupData item in paragraph)
            {
                item.AcceptVisitor(this);
            }
            // Clears the records of the paragraph just written, so lookups for the next paragraph
            // see only its own source nodes.
            _paragraphTagContext.Clear();
        }

        public override void VisitTagPair(ITagPair tagPair)
        {
            var tagPairId = tagPair.TagProperties.TagId.Id;
            _xmlWriterService.WriteStartElement("span", "http://www.w3.org/ns/ttml");

            foreach (KeyValuePair<string, string> keyValuePair in tagPair.TagProperties.MetaData)
            {
                // Metadata entries whose key contains Attribute= carry span attributes taken from
                // the source, which are restored here.
                if (keyValuePair.Key.Contains("Attribute="))
                {
                    WriteNewAttribute(keyValuePair);
                }
            }

            // A quick insert tag name is checked first. Otherwise the tag id is looked up among
            // the formatting ids. At most one tts styling attribute is added.
            if (QuickInsertReplacer.TryGetTagName(tagPair, out var tagName))
            {
                _xmlWriterService.WriteAttributeString("tts", TtmlQuickTagConstants.AttributeKeyValueByQuickInsertTagName[tagName].Key, "http://www.w3.org/ns/ttml#styling", TtmlQuickTagConstants.AttributeKeyValueByQuickInsertTagName[tagName].Value);
            }
            else if (TtmlQuickTagConstants.AttributeKeyValueByFormatting.ContainsKey(tagPairId))
            {
                _xmlWriterService.WriteAttributeString("tts", TtmlQuickTagConstants.AttributeKeyValueByFormatting[tagPairId].Key, "http://www.w3.org/ns/ttml#styling", TtmlQuickTagConstants.AttributeKeyValueByFormatting[tagPairId].Value);
            }

            VisitChildren(tagPair);
            _xmlWriterService.WriteEndElement();
        }

        public override void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            // Quick inserts are checked first, then unsupported elements, then line breaks. Any
            // other placeholder falls through to plain text.
            if (QuickInsertReplacer.IsQuickInsert(tag))
            {
                _xmlWriterService.WriteText(TtmlQuickTagConstants.HyphenCharacterMapping[tag.Properties.TagId.Id].ToString());
                return;
            }

            if (tag.Properties.MetaDataContainsKey("IsUnsupportedElement"))
            {
                WriteUnsupportedElement(tag);
                return;
            }
            if (tag.TagProperties.TagContent == "<br/>")
            {
                WriteLineBreakTag();
                return;
            }

            // The content is written as text, so the XmlWriter escapes any markup characters in
            // it.
            _xmlWriterService.WriteText(tag.Properties.TagContent);
        }

        private void WriteUnsupportedElement(IPlaceholderTag tag)
        {
            // StartsAt holds the source line and position of the element. It is matched against
            // the records SubtitleTtmlWriter took while reading the p.
            var tagStartOffset = tag.TagProperties.GetMetaData("StartsAt");
            UnsupportedTagLocation.TryParse(tagStartOffset, out UnsupportedTagLocation offset);

            string startElementTagName = string.Empty;
            var startElementFound = false;
            var startElementDepth = -1;

            // Nodes before the match are skipped. After a non-empty element matches, later nodes
            // are copied until one with the same name and depth. That node is its end tag, and it
            // closes the element.
            foreach (UnsupportedTagData currentNode in _paragraphTagContext.ListOfTagsInSource)
            {
                if (currentNode.TagLocation.LocationsAreEqual(offset))
                {
                    WriteUnsupportedTag(currentNode);
                    if (currentNode.IsEmptyElement)
                    {
                        break;
                    }
                    startElementTagName = currentNode.TagLocalName;
                    startElementDepth = currentNode.TagDepth;
                    startElementFound = true;
                    continue;
                }
                if (startElementTagName == currentNode.TagLocalName && startElementDepth == currentNode.TagDepth)
                {
                    _xmlWriterService.WriteEndElement();
                    break;
                }
                if (startElementFound)
                {
                    WriteUnsupportedTag(currentNode);
                }
            }
        }

        private void WriteUnsupportedTag(UnsupportedTagData node)
        {
            // Node types not listed here, such as CDATA, are not replayed.
            switch (node.TagType)
            {
                case XmlNodeType.Element:
                    _xmlWriterService.WriteStartElement(node.TagLocalName, node.TagNamespace);
                    node.ListOfAttributes.ForEach(attribute =>
                    {
                        _xmlWriterService.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceUri, attribute.Value);
                    });
                    if (node.IsEmptyElement)
                    {
                        _xmlWriterService.WriteEndElement();
                    }
                    break;
                case XmlNodeType.EndElement:
                    _xmlWriterService.WriteEndElement();
                    break;
                case XmlNodeType.Text:
                    _xmlWriterService.WriteText(node.TagValue);
                    break;
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    _xmlWriterService.WriteWhitespace(node.TagValue);
                    break;
                case XmlNodeType.Comment:
                    _xmlWriterService.WriteComment(node.TagValue);
                    break;
            }
        }
        
        public override void VisitText(IText text)
        {
            // Wrapping can add line breaks. Each break, including any already in the text, becomes
            // a br element, so "ab\ncd" gives ab, a br, then cd, with no trailing br.
            var textValueToWrite = _lineWrapper != null ? _lineWrapper.Process(text.Properties.Text) : text.Properties.Text;
            var lines = textValueToWrite.Split(new[] { '\n' });

            for (var i = 0; i < lines.Length; i++)
            {
                _xmlWriterService.WriteText(lines[i]);
                if (i != lines.Length - 1)
                {
                    WriteLineBreakTag();
                }
            }
        }
        
        private void WriteLineBreakTag()
        {
            _xmlWriterService.WriteStartElement("br", "http://www.w3.org/ns/ttml");
            _xmlWriterService.WriteEndElement();
        }
        
        private void WriteNewAttribute(KeyValuePair<string, string> keyValuePair)
        {
            // The part after = is split on >. "tts>color" gives prefix tts and local name color,
            // with the namespace looked up from the root attributes. A third part is taken as the
            // namespace URI. A single part is a local name with no prefix or namespace.
            var prefixLocalNameAttribute = keyValuePair.Key.Split(new[] { '=' })[1];
            var attributePrefixLocalName = prefixLocalNameAttribute.Split(new[] { '>' });

            var attributePrefix = attributePrefixLocalName.Length > 1 ? @attributePrefixLocalName[0] : string.Empty;
            var attributeLocalName = attributePrefixLocalName.Length > 1 ? @attributePrefixLocalName[1] : @attributePrefixLocalName[0];

            string attributeNamespaceUri;
            if (attributePrefixLocalName.Length > 2)
            {
                attributeNamespaceUri = @attributePrefixLocalName[2];
            }
            else
            {
                attributeNamespaceUri = attributePrefix != string.Empty ? GetAttributeNamespaceUri(attributePrefix) : string.Empty;
            }

            // Only a local name of lang has its value mapped through the target language function.
            var attributeValue = attributeLocalName != "lang" ? keyValuePair.Value : _getTargetValueForXmlLanguage.Invoke(keyValuePair.Value);
            _xmlWriterService.WriteAttributeString(attributePrefix, attributeLocalName, attributeNamespaceUri, attributeValue);
        }

        private string GetAttributeNamespaceUri(string attributePrefix)
        {
            if (_xmlWriterService.RootNodeAttributes.Count == 0)
            {
                return string.Empty;
            }

            // Root attributes are keyed by local name, so an xmlns:tts declaration is found under
            // tts with the namespace URI as its value. No match gives an empty namespace.
            foreach (KeyValuePair<string, string> pair in _xmlWriterService.RootNodeAttributes)
            {
                if (pair.Key == attributePrefix)
                {
                    return pair.Value;
                }
            }

            return string.Empty;
        }

        public void Clear()
        {
            _paragraphContent.Clear();
        }
    }
}
