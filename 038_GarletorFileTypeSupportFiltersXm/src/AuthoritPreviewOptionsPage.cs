/*
 * Supplies the Authorit preview settings page: its override builds an AuthoritPreviewSettings and,
 * when a settings bundle and configuration id are both present, loads the stored preview options
 * for that configuration into it.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_PreviewSettings",
        Name = "PreviewSettings_Name",
        Description = "PreviewSettings_Description",
        HelpTopic = "Generic_XML_Preview_Options")]
    public class AuthoritPreviewOptionsPage : PreviewOptionsPage
    {
        protected override PreviewSettings CreateAndInitializeSettings()
        {
            var previewSettings = new AuthoritPreviewSettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                previewSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // A null bundle or id leaves the returned object as its constructor made it.
            return previewSettings;
        }
    }
}
