using System.Xml;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// A document whose elements and attributes carry the ITS translate and within text values the ITS parser gives
    /// them (<see cref="ItsXmlParser"/>).
    /// </summary>
    public class CustomItsXmlDocument : XmlDocument
    {
        public override XmlElement CreateElement(string prefix, string localName, string namespaceURI)
        {
            return new CustomItsXmlElement(prefix, localName, namespaceURI, this);
        }

        public override XmlAttribute CreateAttribute(string prefix, string localName, string namespaceURI)
        {
            return new CustomItsXmlAttribute(prefix, localName, namespaceURI, this);
        }
    }
}
