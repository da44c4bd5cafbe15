/*
 * Copies the XML reader's current node to the XML writer, mapping xml:lang values through the
 * target language function. While the root tt element is copied, it collects that element's
 * attributes for later lookups. If the root declares no TTML styling namespace, it adds one. It
 * also exposes thin write methods that SubtitleTtmlWriter and TtmlParagraphVisitor use on the same
 * writer, so their output interleaves in call order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Ttml
{
    public class XmlWriterService
    {
        private readonly XmlReader _xmlReader;
        private readonly XmlWriter _xmlWriter;
        private readonly Func<string, string> _getTargetValueForXmlLanguage;
        /// <summary>
        /// Filled only while the root tt element is copied, keyed by attribute local name.
        /// SubtitleTtmlWriter setup and the namespace lookups read it.
        /// </summary>
        public Dictionary<string, string> RootNodeAttributes { get; set; }

        public XmlWriterService(XmlReader xmlReader, XmlWriter xmlWriter, Func<string, string> getTargetValueForXmlLanguage)
        {
            _xmlReader = xmlReader;
            _xmlWriter = xmlWriter;
            _getTargetValueForXmlLanguage = getTargetValueForXmlLanguage;
            RootNodeAttributes = new Dictionary<string, string>();
        }

        public void WriteNodeByType()
        {
            switch (_xmlReader.NodeType)
            {
                case XmlNodeType.Element:
                    if (_xmlReader.Name == "tt")
                    {
                        // The root element is never closed here, and its attributes are recorded.
                        WriteStartElementWithAttributes(true);
                    }
                    else
                    {
                        WriteStartElementWithAttributes();
                        // An empty element has no EndElement node in the reader, so it is closed
                        // at once. IsEmptyElement is read correctly because
                        // WriteStartElementWithAttributes returns the reader to the element.
                        if (_xmlReader.IsEmptyElement)
                        {
                            _xmlWriter.WriteEndElement();
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    WriteEndElement();
                    break;
                case XmlNodeType.Text:
                    WriteText(_xmlReader.Value);
                    break;
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    WriteWhitespace();
                    break;
                case XmlNodeType.XmlDeclaration:
                    // The declaration is produced by the writer rather than copied from the
                    // source.
                    WriteStartDocument();
                    break;
                case XmlNodeType.Comment:
                    WriteComment(_xmlReader.Value);
                    break;
                case XmlNodeType.CDATA:
                    _xmlWriter.WriteCData(_xmlReader.Value);
                    break;
                // Node types not listed, such as a document type, produce no output.
                case XmlNodeType.Attribute:
                case XmlNodeType.EndEntity:
                    break;
            }
        }

        public void WriteComment(string commentValue)
        {
            _xmlWriter.WriteComment(commentValue);
        }

        public void WriteStartElementWithAttributes(bool isRootNode = false)
        {
            _xmlWriter.WriteStartElement(_xmlReader.LocalName, _xmlReader.NamespaceURI);
            while (_xmlReader.MoveToNextAttribute())
            {
                var attributeValueToWrite = _xmlReader.Name == "xml:lang" ? _getTargetValueForXmlLanguage.Invoke(_xmlReader.Value) : _xmlReader.Value;
                _xmlWriter.WriteAttributeString(_xmlReader.Prefix, _xmlReader.LocalName, _xmlReader.NamespaceURI, attributeValueToWrite);

                if (isRootNode)
                {
                    // Dictionary.Add throws if two root attributes share a local name.
                    RootNodeAttributes.Add(_xmlReader.LocalName, _xmlReader.Value);
                }
            }

            // If no root attribute has the TTML styling namespace as its value, a declaration is
            // added so that tts attributes on spans have a namespace.
            if (isRootNode && !RootNodeAttributes.ContainsValue("http://www.w3.org/ns/ttml#styling"))
            {
                WriteStyleNamespaceAttribute("tts");
            }

            _xmlReader.MoveToElement();
        }

        private void WriteStyleNamespaceAttribute(string localName)
        {
            var count = 1;
            while (true)
            {
                if (!RootNodeAttributes.ContainsKey(localName))
                {
                    _xmlWriter.WriteAttributeString("xmlns", localName, "http://www.w3.org/2000/xmlns/", "http://www.w3.org/ns/ttml#styling");
                    break;
                }
                // If tts is already a key, tts1 is tried next.
                localName = $"{localName}{count++}";
            }
        }

        public void WriteAttributeString(string attributePrefix, string attributeLocalName, string attributeNamespaceUri, string attributeValue)
        {
            _xmlWriter.WriteAttributeString(attributePrefix, attributeLocalName, attributeNamespaceUri, attributeValue);
        }

        public void WriteStartElement(string localName, string namespaceUri)
        {
            _xmlWriter.WriteStartElement(localName, namespaceUri);
        }

        public void WriteEndElement()
        {
            _xmlWriter.WriteEndElement();
        }

        private void WriteStartDocument()
        {
            _xmlWriter.WriteStartDocument();
        }

        public void WriteEndDocument()
        {
            _xmlWriter.WriteEndDocument();
            // The writer is closed here, so no writes can follow.
            _xmlWriter.Close();
        }

        public void WriteWhitespace(string whitespaceCharacters = null)
        {
            // With no argument, the reader's current whitespace is copied.
            _xmlWriter.WriteWhitespace(whitespaceCharacters ?? _xmlReader.Value);
        }

        public void WriteText(string text)
        {
            _xmlWriter.WriteString(text);
        }
    }
}
