/*
 * Supplies the DITA 1.1 preview settings page. The attribute registers it by Id, and the override
 * returns a DITA preview settings object typed as the base PreviewSettings for the inherited page.
 * The object is filled from the settings bundle and configuration id only when both are non-null.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Dita11
{
    using Garletor.FileTypeSupport.Filters.Xml.Dita.Dita11;
    using Garletor.FileTypeSupport.Framework.Core.Settings;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
    using Garletor.FileTypeSupport.Native.Xml.WinUI;

    [FileTypeSettingsPage(
        Id = "Dita11_PreviewSettings",
        Name = "PreviewSettings_Name",
        Description = "PreviewSettings_Description",
        HelpTopic = "Generic_XML_Preview_Options" )]
    public class DitaPreviewOptionsPage : PreviewOptionsPage
    {
        #region base class overrides
        protected override PreviewSettings CreateAndInitializeSettings()
        {
            DitaPreviewSettings settings = new DitaPreviewSettings();

            // Skipping population on a null bundle or id returns the object exactly as its
            // constructor left it.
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
