using System.Xml;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// An attribute with the ITS translate value a rule gives it ("yes", "no"); "not specified" where no rule does.
    /// </summary>
    public class CustomItsXmlAttribute : XmlAttribute
    {
        public CustomItsXmlAttribute(string prefix, string localName, string namespaceURI, XmlDocument document)
            : base(prefix, localName, namespaceURI, document)
        {
        }

        public string Translate { get; set; } = CustomItsXmlElement.NotSpecified;
    }
}
