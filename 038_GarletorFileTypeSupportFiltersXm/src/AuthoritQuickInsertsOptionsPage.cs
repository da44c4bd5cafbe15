/*
 * Supplies the Authorit quick inserts settings page, a sealed XmlQuickTagsSettingsPage that
 * creates AuthoritQuickInsertsSettings and fills them from the settings bundle for the current
 * configuration id when both exist.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_QuickInsertsSettings",
        Name = "QuickInsertsSettings_Name",
        Description = "QuickInsertsSettings_Description",
        HelpTopic = "QuickInsert")]
    public sealed class AuthoritQuickInsertsOptionsPage : XmlQuickTagsSettingsPage
    {
        public AuthoritQuickInsertsOptionsPage()
        {
            // Assigns the inherited _parserSettings field an AuthoritParserSettings instance when
            // the page is constructed.
            _parserSettings = new AuthoritParserSettings();
        }

        protected override QuickInsertsSettings CreateAndInitializeSettings()
        {
            var settings = new AuthoritQuickInsertsSettings();

            // Without both values nothing is read, and the new settings object is returned with
            // its constructor values.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return settings;
        }
    }
}
