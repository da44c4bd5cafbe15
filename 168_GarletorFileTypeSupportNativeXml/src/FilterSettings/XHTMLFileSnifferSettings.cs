namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The sniffer settings of the XHTML file type: its document type and root element, or the XHTML namespace.
    /// </summary>
    public class XHTMLFileSnifferSettings : XmlFileSnifferSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            DocTypeName = "html";
            RootElementNames.Names.Add("html");
            Namespaces.Namespaces.Add("http://www.w3.org/1999/xhtml");
        }
    }
}
