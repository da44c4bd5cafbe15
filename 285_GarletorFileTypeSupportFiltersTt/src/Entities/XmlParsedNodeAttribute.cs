/*
 * Copies the name, prefix, local name and namespace URI of the attribute the XmlReader is on, and
 * stores its value after EscapeXml, which XmlParsedNode.ToString writes directly inside quotes.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Ttx.Common;

namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
    public class XmlParsedNodeAttribute
    {
        public string Name { get; protected set; }

        public string Value { get; protected set; }

        public string Prefix { get; protected set; }

        public string LocalName { get; protected set; }

        public string NamespaceUri { get; protected set; }
        
        public XmlParsedNodeAttribute(XmlReader reader)
        {
            Name = reader.Name;
            Value = reader.Value.EscapeXml();
            Prefix = reader.Prefix;
            LocalName = reader.LocalName;
            NamespaceUri = reader.NamespaceURI;
        }
    }
}
