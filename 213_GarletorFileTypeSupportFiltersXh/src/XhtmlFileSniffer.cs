namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    /// <summary>
    /// Uses the XML sniffer's detection logic, fed with XHTML-specific sniffer settings.
    /// </summary>
    internal class XhtmlFileSniffer : Garletor.FileTypeSupport.Native.Xml.XmlFileSniffer
    {
        protected override Garletor.FileTypeSupport.Native.Xml.FilterSettings.XmlFileSnifferSettings GetFileSnifferSettingsObject()
        {
            return new Garletor.FileTypeSupport.Native.Xml.FilterSettings.XHTMLFileSnifferSettings();
        }
    }
}
