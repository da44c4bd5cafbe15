using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garletor.Core.Package.Settings
{
    /// <summary>
    /// A string written as a CDATA section, so any text survives serialization as it is; strings convert to and
    /// from it.
    /// </summary>
    public class CDataWrapper : IXmlSerializable
    {
        public string Value { get; set; }

        public static implicit operator CDataWrapper(string value)
        {
            return value == null ? null : new CDataWrapper { Value = value };
        }

        public static implicit operator string(CDataWrapper wrapper)
        {
            return wrapper?.Value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Value = reader.ReadElementContentAsString();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteCData(Value);
        }
    }
}
