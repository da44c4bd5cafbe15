/*
 * Registers the DITA validation settings page and hands the base validation page a
 * DitaValidationSettings object, read from the settings bundle for the current file type
 * configuration when both are available.
 */
using System.ComponentModel;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Validation;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Validation
{
    [FileTypeSettingsPage(Id = "Dita_2_ValidationSettings", 
        Name = nameof(PluginResources.Dita_2_ValidationSettings_Name),
        Description = nameof(PluginResources.Dita_2_ValidationSettings_Description),
        HelpTopic = "XML_validation")]
    public class DitaValidationSettingsPage : Garletor.FileTypeSupport.Filters.Xml.WinUI.Validation.ValidationSettingsPage
    {
        protected override ValidationSettings CreateAndInitializeSettings()
        {
            DitaValidationSettings settings = new DitaValidationSettings();
            // If either is null, nothing is read and the page edits settings holding only
            // constructor values.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
