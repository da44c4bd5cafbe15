/*
 * Supplies the Authorit whitespace settings page: its override creates an
 * AuthoritWhitespaceProcessorSettings and, if both the settings bundle and configuration id are
 * set, reads the stored whitespace handling values for that configuration into it.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_WhitespaceSettings",
        Name = "WhitespaceSettings_Name",
        Description = "WhitespaceSettings_Description",
        HelpTopic = "XML_Whitespace_handling")]
    public class AuthoritWhitespaceOptionsPage : WhitespaceOptionsPage
    {
        protected override WhitespaceProcessorSettings CreateAndInitializeSettings()
        {
            var whitespaceSettings = new AuthoritWhitespaceProcessorSettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                whitespaceSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // Returned as WhitespaceProcessorSettings; when either check fails nothing is read and
            // the constructor values stay.
            return whitespaceSettings;
        }
    }
}
