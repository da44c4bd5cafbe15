/*
 * MarkupWriter writes XML text to a TextWriter. It builds tag and attribute names from namespace
 * URIs, using the prefixes in its XmlNamespaceMap. An element's prefix comes from the map, not
 * from the caller. An attribute keeps its own prefix unless that prefix equals the element's, in
 * which case only its local name is written. WriteEntity re-emits parsed entities the same way.
 * Start, end and empty tags are rebuilt under the given namespace; anything else is written as the
 * entity's joined token text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter
{
    internal class MarkupWriter
    {
        private readonly TextWriter _textWriter;
        /// <summary>
        /// One builder instance is reused for every tag this writer produces.
        /// </summary>
        private readonly XmlTagBuilder _xmlTagBuilder;

        public XmlNamespaceMap XmlNamespaceMap { get; set; }

        public MarkupWriter(TextWriter textWriter) : this(textWriter, new XmlNamespaceMap()) { }

        public MarkupWriter(TextWriter textWriter, XmlNamespaceMap xmlNamespaceMap)
        {
            XmlNamespaceMap = xmlNamespaceMap;
            _textWriter = textWriter;
            _xmlTagBuilder = new XmlTagBuilder();
        }

        public string GetSpreadsheetMLNamespace()
        {
            return XmlNamespaceMap.GetSpreadsheetMLNamespace();
        }

        public string GetSpreadsheetThreadedCommentsNamespace()
        {
            return XmlNamespaceMap.GetSpreadsheetThreadedCommentsNamespace();
        }

        public string GetDrawingMLNamespace()
        {
            return XmlNamespaceMap.GetDrawingMLNamespace();
        }

        public void WriteStartTag(string localName, string xmlNamespace)
        {
            string fullTagName = BuildFullTagNameWithNamespacePrefix(localName, xmlNamespace);
            string xmlTag = _xmlTagBuilder.StartTag(fullTagName).Build();

            Write(xmlTag);
        }

        /// <summary>
        /// The main namespace is declared first, then any others in the order given. An element
        /// namespace with no prefix in the map becomes a plain xmlns declaration.
        /// </summary>
        public void WriteStartTagWithXmlnsDeclaration(string localName, string xmlNamespace, List<string> otherXmlNamespaces = null)
        {
            List<string> xmlNamespaces = new List<string> {xmlNamespace};

            if(otherXmlNamespaces != null)
            {
                xmlNamespaces.AddRange(otherXmlNamespaces);
            }

            Attribute[] xmlnsAttributes = GetXmlnsAttributes(xmlNamespaces);

            WriteStartTag(localName, xmlNamespace, xmlnsAttributes);
        }

        /// <summary>
        /// Produces one attribute per namespace, in input order. The name is "xmlns" when the
        /// namespace has no prefix; otherwise it is built from the prefix and "xmlns" by
        /// XmlTags.BuildFullName. The value is the namespace URI.
        /// </summary>
        private Attribute[] GetXmlnsAttributes(List<string> xmlNamespaces)
        {
            var xmlnsAttributes = new Attribute[xmlNamespaces.Count];

            for(int index = 0; index < xmlNamespaces.Count; index++)
            {
                string xmlNamespace = xmlNamespaces[index];
                string namespacePrefix = GetPrefixForNamespace(xmlNamespaces[index]);
                string attributePrefix = namespacePrefix;
                string attributeName = string.IsNullOrEmpty(attributePrefix) ? "xmlns" : XmlTags.BuildFullName(attributePrefix, "xmlns");
                string attributeValue = xmlNamespace;
                xmlnsAttributes[index] = new Attribute(attributeName, attributeValue);
            }

            return xmlnsAttributes;
        }

        public virtual void WriteStartTag(string localName, string xmlNamespace, params Attribute[] attributes)
        {
            string fullTagName = BuildFullTagNameWithNamespacePrefix(localName, xmlNamespace);
            XmlTagBuilder xmlTagBuilder = _xmlTagBuilder.StartTag(fullTagName);
            WriteAttributes(xmlNamespace, attributes, xmlTagBuilder);
            Write(xmlTagBuilder.Build());
        }

        public void WriteEndTag(string localName, string xmlNamespace)
        {
            string fullTagName = BuildFullTagNameWithNamespacePrefix(localName, xmlNamespace);
            string xmlTag = _xmlTagBuilder.EndTag(fullTagName).Build();

            Write(xmlTag);
        }

        public virtual void WriteEmptyTag(string localName, string xmlNamespace, params Attribute[] attributes)
        {
            string fullTagName = BuildFullTagNameWithNamespacePrefix(localName, xmlNamespace);
            XmlTagBuilder xmlTag = _xmlTagBuilder.EmptyTag(fullTagName);
            WriteAttributes(xmlNamespace, attributes, xmlTag);
            Write(xmlTag.Build());
        }

        /// <summary>
        /// Attributes are added in array order, each named relative to the element's own namespace
        /// prefix.
        /// </summary>
        private void WriteAttributes(string xmlNamespace, Attribute[] attributes, XmlTagBuilder xmlTag)
        {
            foreach(Attribute attribute in attributes)
            {
                string attributeFullName = BuildFullAttributeNameWithNamespacePrefix(attribute, xmlNamespace);

                xmlTag.AddAttribute(attributeFullName, attribute.Value);
            }
        }

        /// <summary>
        /// Tags are rebuilt from LocalName, so the entity's original prefix is replaced by the one
        /// mapped for xmlNamespace. Text and other types go through Entity.ToString, which also
        /// sets the entity's IsWrittenIntoTarget.
        /// </summary>
        public void WriteEntity(Entity entity, string xmlNamespace)
        {
            switch(entity.EntityType)
            {
                case EntityType.StartTag:
                    WriteStartTag(entity.LocalName, xmlNamespace, entity.Attributes.ToArray());
                    break;
                case EntityType.EmptyTag:
                    WriteEmptyTag(entity.LocalName, xmlNamespace, entity.Attributes.ToArray());
                    break;
                case EntityType.EndTag:
                    WriteEndTag(entity.LocalName, xmlNamespace);
                    break;
                default:
                    Write(entity.ToString());
                    break;
            }
        }

        public void Write(string value)
        {
            _textWriter.Write(value);
        }

        /// <summary>
        /// Writes the declaration, then CRLF, straight to the text writer without going through the
        /// tag builder.
        /// </summary>
        public void WriteStandardXmlDeclaration()
        {
            //A newline is added after the declaration because other it's hard to tell from the target file what's going on.
            //The XML specification says that processors need to ignore whitespace around the XML declaration.
            _textWriter.Write(@"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>");
            _textWriter.Write("\r\n");
        }

        private string BuildFullTagNameWithNamespacePrefix(string localName, string xmlNamespace)
        {
            string namespacePrefix = GetPrefixForNamespace(xmlNamespace);

            return XmlTags.BuildFullName(localName, namespacePrefix);
        }

        /// <summary>
        /// Drops the prefix when it matches the element's. With the element namespace mapped to
        /// "x", "x:id" is written as "id" while "r:id" stays "r:id". An unmapped element namespace
        /// gives an empty prefix, so unprefixed attributes match it and are written by local name.
        /// </summary>
        private string BuildFullAttributeNameWithNamespacePrefix(Attribute attribute, string xmlNamespace)
        {
            string targetPrefix = GetPrefixForNamespace(xmlNamespace);

            if(attribute.NamespacePrefix == targetPrefix)
            {
                return attribute.LocalName;
            }

            return attribute.Name;
        }

        /// <summary>
        /// Returns an empty string for namespaces the map does not contain.
        /// </summary>
        public string GetPrefixForNamespace(string xmlNamespace)
        {
            return XmlNamespaceMap.GetPrefixForNamespace(xmlNamespace);
        }
    }
}
