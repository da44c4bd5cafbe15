/*
 * Registers the TorbeTra validation settings page and gives the inherited validation page a
 * TorbeTraValidationSettings object. The object is loaded from the settings bundle for the current
 * file type configuration when both are present.
 */
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Validation;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI.Validation
{
    [FileTypeSettingsPage(Id = "TorbeTra_2_ValidationSettings",
        Name = "TorbeTra_2_ValidationSettings_Name",
        Description = "TorbeTra_2_ValidationSettings_Description", 
        HelpTopic = "XML_validation")]    
    public class TorbeTraValidationSettingsPage : ValidationSettingsPage
    {
        protected override ValidationSettings CreateAndInitializeSettings()
        {
            TorbeTraValidationSettings xmlValidationSettings = new TorbeTraValidationSettings();
            
            // Without both a bundle and a configuration id the page shows the defaults of a fresh
            // TorbeTraValidationSettings.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                xmlValidationSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // The result is a TorbeTraValidationSettings whether it was populated or left at its
            // defaults, so the shared page always edits TorbeTra validation settings.
            return xmlValidationSettings;
        }
    }
}
