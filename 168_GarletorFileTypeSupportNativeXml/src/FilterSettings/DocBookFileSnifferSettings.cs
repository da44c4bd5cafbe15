namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The sniffer settings of the DocBook file type: its document type and root elements, or the DocBook 5 namespace.
    /// </summary>
    public class DocBookFileSnifferSettings : XmlFileSnifferSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            DocTypeName = "book";
            RootElementNames.Names.Add("book");
            RootElementNames.Names.Add("article");
            Namespaces.Namespaces.Add("http://docbook.org/ns/docbook");
        }
    }
}
