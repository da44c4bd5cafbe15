/*
 * Declares two settings pages for XML file type detection. The generic page pairs an
 * automatic-detection control with FileTypeDetectionSettings. The control exposes those settings
 * through IFileTypeSettingsAware. The template page overrides settings creation so that values
 * come from the settings bundle when one is available.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Detection
{
    #region GenericXmlDetectionSettingsPage
    [FileTypeSettingsPage(
        Id = "Xml_2_FileTypeDetectionSettings",
        Name = "Xml_2_FileTypeDetectionSettings_Name",
        Description = "Xml_2_FileTypeDetectionSettings_Description",
        HelpTopic ="XML_File_Detection")]
    public class GenericXmlDetectionSettingsPage : AbstractFileTypeSettingsPage<GenericXmlFileTypeDetectionControl, FileTypeDetectionSettings>
    {
    }

    /// <summary>
    /// Adds only the Settings property to the inherited detection control, to satisfy
    /// IFileTypeSettingsAware.
    /// </summary>
    public class GenericXmlFileTypeDetectionControl : Filters.WinUI.Detection.AutoFileTypeDetectionControl, IFileTypeSettingsAware<FileTypeDetectionSettings>
    {
        public FileTypeDetectionSettings Settings { get; set; }
    }
    #endregion

    #region TemplateDetectionRulePage
    [FileTypeSettingsPage(
        Id = "TemplateXml_2_FileTypeDetectionSettings",
        Name = "TemplateXml_2_FileTypeDetectionSettings_Name",
        Description = "TemplateXml_2_FileTypeDetectionSettings_Description",
        HelpTopic = "XML_File_Detection")]
    public class TemplateDetectionRulePage : DetectionSettingsPage
    {
        protected override FileTypeDetectionSettings CreateAndInitializeSettings()
        {
            FileTypeDetectionSettings fileTypeDetectionSettings = new FileTypeDetectionSettings();
            // Both the bundle and the configuration id are needed to populate; if either is null,
            // the new object keeps its default values.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                fileTypeDetectionSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return fileTypeDetectionSettings;
        }
    }
    #endregion

}
