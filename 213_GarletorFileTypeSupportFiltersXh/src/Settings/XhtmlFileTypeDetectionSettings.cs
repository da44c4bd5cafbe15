using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings
{
    /// <summary>
    /// An XHTML document has the root element html in the XHTML namespace.
    /// </summary>
    public class XhtmlFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        public const string XhtmlNamespace = "http://www.w3.org/1999/xhtml";

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            RootElementNames.Add("html");
            Namespaces.Add(XhtmlNamespace);
        }

        protected override FileTypeDetectionSettings GetDefaultFileTypeDetectionSettings() => new XhtmlFileTypeDetectionSettings();
    }
}
