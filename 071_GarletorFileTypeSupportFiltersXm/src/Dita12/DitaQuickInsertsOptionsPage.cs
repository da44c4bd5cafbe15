/*
 * Supplies the DITA 1.2 quick inserts settings page. Construction gives the inherited
 * _parserSettings field a DITA 1.2 parser settings object. The override creates 1.2 quick inserts
 * settings and fills them from the settings bundle only when both the bundle and the configuration
 * id are present.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Dita12
{
    using Garletor.FileTypeSupport.Filters.Xml.Dita.Dita12;
    using Garletor.FileTypeSupport.Framework.Core.Settings;
    using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
    using Garletor.FileTypeSupport.Native.Xml.WinUI;

    [FileTypeSettingsPage(
        Id = "Dita12_QuickInsertsSettings",
        Name = "QuickInsertsSettings_Name",
        Description = "QuickInsertSettings_Description",
        HelpTopic = "QuickInsert" )]
    public sealed class DitaQuickInsertsOptionsPage : XmlQuickTagsSettingsPage
    {
        #region CONSTRUCTION
        public DitaQuickInsertsOptionsPage()
        {
            // _parserSettings is not declared in this class, so it is the base page's field; here
            // it receives the 1.2 parser settings type from the Dita12 namespace.
            _parserSettings = new DitaParserSettings();
        }
        #endregion
        #region Protected Methods

        #region Method - CreateAndInitializeSettings
        protected override QuickInsertsSettings CreateAndInitializeSettings()
        {
            DitaQuickInsertsSettings settings = new DitaQuickInsertsSettings();

            // If either value is null, population is skipped and the returned object holds its
            // constructor values.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(
                    SettingsBundle,
                    FileTypeConfigurationId );
            }

            return settings;
        }
        #endregion
        #endregion
    }
}
