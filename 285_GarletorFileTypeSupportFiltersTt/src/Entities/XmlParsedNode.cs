/*
 * Copies the node an XmlReader is currently on into plain properties, plus a list of attribute
 * copies, so the node can still be inspected after the reader has moved on. ToString turns the
 * copy back into opening-tag text.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
    public class XmlParsedNode
    {
        public XmlNodeType NodeType { get; protected set; }

        public string Name { get; protected set; }

        public string LocalName { get; protected set; }

        public string Prefix { get; protected set; }

        public string NamespaceUri { get; protected set; }

        public string Value { get; protected set; }

        public int Depth { get; protected set; }

        public int AttributeCount { get; protected set; }

        public bool IsEmptyElement { get; protected set; }

        public bool HasAttributes { get; protected set; }

        public bool HasValue { get; protected set; }

        public List<XmlParsedNodeAttribute> Attributes { get; protected set; }


        public XmlParsedNode()
        {
            Attributes = new List<XmlParsedNodeAttribute>();
        }

        public XmlParsedNode(XmlReader reader) 
            : this()
        {
            NodeType = reader.NodeType;
            Name = reader.Name;
            LocalName = reader.LocalName;
            Prefix = reader.Prefix;
            Value = reader.Value;
            Depth = reader.Depth;
            AttributeCount = reader.AttributeCount;
            IsEmptyElement = reader.IsEmptyElement;
            HasAttributes = reader.HasAttributes;
            HasValue = reader.HasValue;

            // MoveToNextAttribute leaves the reader on the last attribute rather than on the
            // element, which is why every node-level property is copied before this loop.
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    Attributes.Add(new XmlParsedNodeAttribute(reader)); 
                }
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder("<");
            sb.Append(Name);
            
            // An empty element gets only its name and '/>', so Name "br" gives <br/>. Any other
            // element lists each attribute before '>', for example <p id="x">. No closing tag is
            // ever written.
            if (IsEmptyElement)
            {
                sb.Append("/");
            }
            else
            {
                foreach (var xmlParsedNodeAttribute in Attributes)
                {
                    // Values are appended as stored, since they already went through EscapeXml
                    // when each attribute was copied.
                    sb.AppendFormat(" {0}=\"{1}\"", xmlParsedNodeAttribute.Name, xmlParsedNodeAttribute.Value);
                }    
            }
            
            sb.Append(">");
            
            return sb.ToString();
        }
    }
}
