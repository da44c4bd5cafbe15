/*
 * Supplies the DITA 1.2 file detection settings page. The Dita12 Id separates it from the 1.1
 * page, which shares its Name, Description and HelpTopic. Its one override builds the 1.2 sniffer
 * settings object for the inherited page, filled from the settings bundle when one is available.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Dita12
{
    using Garletor.FileTypeSupport.Filters.Xml.Dita.Dita12;
    using Garletor.FileTypeSupport.Framework.Core.Settings;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
    using Garletor.FileTypeSupport.Native.Xml.WinUI;

    [FileTypeSettingsPage(
        Id = "Dita12_FileSnifferSettings",
        Name = "FileSnifferSettings_Name",
        Description = "FileSnifferSettings_Description",
        HelpTopic = "XML_File_Detection" )]
    public class DitaFileSnifferOptionsPage : FileSnifferOptionsPage
    {
        #region base class overrides
        protected override XmlFileSnifferSettings CreateAndInitializeSettings()
        {
            DitaFileSnifferSettings settings = new DitaFileSnifferSettings();

            // PopulateFromSettingsBundle takes both values. If either is null the call is skipped,
            // and the returned object keeps whatever its constructor set.
            if (base.SettingsBundle != null && base.FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(
                    base.SettingsBundle,
                    base.FileTypeConfigurationId );
            }

            return settings;
        }
        #endregion
    }
}
