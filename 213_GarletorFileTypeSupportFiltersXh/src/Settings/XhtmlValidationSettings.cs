using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings
{
    /// <summary>
    /// The validation settings of the XHTML file type; it validates as any XML file does.
    /// </summary>
    public class XhtmlValidationSettings : ValidationSettings
    {
        protected override ValidationSettings GetDefaultValidationSettings() => new XhtmlValidationSettings();
    }
}
