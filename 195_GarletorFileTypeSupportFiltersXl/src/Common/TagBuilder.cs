using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    /// Builds what a tag made from an inline XLIFF element shows and keeps: its display text, its
    /// tag content (the element's markup) and the metadata the writer rebuilds the element from.
    /// </summary>
    internal class TagBuilder
    {
        private readonly XmlNodeParsed _message;
        private readonly bool _isEndElement;

        public TagBuilder(XmlNodeParsed message, bool isEndElement)
        {
            _message = message;
            _isEndElement = isEndElement;
        }

        /// <summary>
        /// The equiv-text of the element when it has one, else its name, e.g. "g" or "x".
        /// </summary>
        public string BuildDisplayText()
        {
            var equivText = new AttributeFinder(_message).Value("equiv-text");
            return string.IsNullOrEmpty(equivText) ? _message.Name : equivText;
        }

        /// <summary>
        /// The markup of the element's start tag, self-closed for an empty element, e.g.
        /// &lt;x id="1"/&gt;; an end tag for an end element.
        /// </summary>
        public string BuildContent(bool isEmptyElement)
        {
            if (_isEndElement)
            {
                return "</" + _message.Name + ">";
            }

            var content = new StringBuilder("<").Append(_message.Name);
            foreach (var attribute in _message.Attributes)
            {
                content.Append(' ').Append(attribute.Name).Append("=\"").Append(SecurityElement.Escape(attribute.Value)).Append('"');
            }

            return content.Append(isEmptyElement ? "/>" : ">").ToString();
        }

        /// <summary>
        /// The element's name parts and its attributes, each under "attribute:NAME"; a display text,
        /// when given, is kept too, so the writer can write it back as the element's content.
        /// </summary>
        public Dictionary<string, string> BuildMetadata(string displayText)
        {
            var metadata = new Dictionary<string, string>
            {
                { "localName", _message.LocalName },
                { "prefix", _message.Prefix ?? string.Empty },
                { "namespaces", _message.NamespaceURI ?? string.Empty }
            };

            foreach (var attribute in _message.Attributes)
            {
                metadata["attribute:" + attribute.Name] = attribute.Value;
            }

            if (_isEndElement)
            {
                metadata["isEndElement"] = Convert.ToString(true);
            }

            if (displayText != null)
            {
                metadata["hasDisplayText"] = Convert.ToString(true);
                metadata["displayText"] = displayText;
            }

            return metadata;
        }
    }
}
