using System.Xml;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// An element with the ITS values the rules and its local markup give it: translate ("yes", "no") and within text
    /// ("yes", "no", "nested"); "not specified" where nothing does.
    /// </summary>
    public class CustomItsXmlElement : XmlElement
    {
        public const string NotSpecified = "not specified";

        public CustomItsXmlElement(string prefix, string localName, string namespaceURI, XmlDocument document)
            : base(prefix, localName, namespaceURI, document)
        {
        }

        public string Translate { get; set; } = NotSpecified;

        public string WithinText { get; set; } = NotSpecified;
    }
}
