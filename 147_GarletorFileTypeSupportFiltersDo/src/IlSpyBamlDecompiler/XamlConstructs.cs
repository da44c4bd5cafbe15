/*
 * Defines a holder for a numeric connection id and a value type that carries either an XElement or
 * a string. Implicit conversions let either kind of value pass in as a XamlNode and come back out,
 * so callers rarely name the struct itself.
 */
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler
{
    internal class BamlConnectionId
    {
        public uint Id { get; }
        
        public BamlConnectionId(uint id)
        {
            this.Id = id;
        }
    }

    /// <summary>
    /// Each constructor sets exactly one field, so converting out to the kind not stored yields
    /// null; default(XamlNode) has both fields null.
    /// </summary>
    internal readonly struct XamlNode
    {
        public readonly XElement Element;
        public readonly string String;

        private XamlNode(XElement value)
        {
            this.Element = value;
            this.String = null;
        }

        private XamlNode(string value)
        {
            this.Element = null;
            this.String = value;
        }

        public static implicit operator XamlNode(XElement value)
        {
            return new XamlNode(value);
        }

        public static implicit operator XamlNode(string value)
        {
            return new XamlNode(value);
        }

        public static implicit operator XElement(XamlNode node)
        {
            return node.Element;
        }

        public static implicit operator string(XamlNode node)
        {
            return node.String;
        }
    }
}
