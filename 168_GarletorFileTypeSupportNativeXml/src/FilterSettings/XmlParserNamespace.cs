namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// A namespace prefix the user declares for the parser rules' XPath selectors.
    /// </summary>
    public class XmlParserNamespace
    {
        public XmlParserNamespace()
        {
        }

        public XmlParserNamespace(string prefix, string uri)
        {
            Prefix = prefix;
            Uri = uri;
        }

        public string Prefix { get; set; }

        public string Uri { get; set; }
    }
}
