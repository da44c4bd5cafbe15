namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    internal static class XhtmlConstants
    {
        /// <summary>
        /// The definition id, also the configuration id the default settings are looked up by.
        /// </summary>
        public const string FileTypeDefinitionId = "XML: XHTML 1.1 v 2.0.0.0";
        public const string SettingResourceName = "Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings.XhtmlDefaultSettings.xml";
    }
}
