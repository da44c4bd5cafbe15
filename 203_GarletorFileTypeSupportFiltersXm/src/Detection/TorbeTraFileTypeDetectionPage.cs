/*
 * Registers the TorbeTra file type detection settings page and hands the inherited detection page
 * a TorbeTraFileTypeDetectionSettings object. The object is loaded from the settings bundle for
 * the current file type configuration only when both are set.
 */
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Detection;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI.Detection
{
    
    [FileTypeSettingsPage(Id = "TorbeTra_2_FileTypeDetectionSettings",
        Name = "TorbeTra_2_FileTypeDetectionSettings_Name",
        Description = "TorbeTra_2_FileTypeDetectionSettings_Description", 
        HelpTopic = "XML_File_Detection")]    
    public class TorbeTraFileTypeDetectionPage : DetectionSettingsPage
    {
        /// <summary>
        /// Supplies TorbeTra detection settings to the shared detection page, so detection rules are
        /// TorbeTra-specific.
        /// </summary>
        protected override FileTypeDetectionSettings CreateAndInitializeSettings()
        {
            TorbeTraFileTypeDetectionSettings xmlFileTypeDetectionSettings = new TorbeTraFileTypeDetectionSettings();
            
            // The bundle and the configuration id together identify the stored settings. If either
            // is null, population is skipped and the page shows the defaults of a new object.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                xmlFileTypeDetectionSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return xmlFileTypeDetectionSettings;
        }       
    }
}
