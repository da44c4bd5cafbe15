/*
 * Supplies the Authorit file type's file sniffer settings page; its override creates an
 * AuthoritFileSnifferSettings, returned through the XmlFileSnifferSettings base type, and loads it
 * from the settings bundle under the current file-type configuration id.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_FileSnifferSettings",
        Name = "FileSnifferSettings_Name",
        Description = "FileSnifferSettings_Description",
        HelpTopic = "XML_File_Detection")]
    public class AuthoritFileSnifferOptionsPage : FileSnifferOptionsPage
    {
        protected override XmlFileSnifferSettings CreateAndInitializeSettings()
        {
            var fileSnifferSettings = new AuthoritFileSnifferSettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                // Reached only when both the bundle and the id are non-null; otherwise the new
                // object is returned as constructed.
                fileSnifferSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return fileSnifferSettings;
        }
    }
}
