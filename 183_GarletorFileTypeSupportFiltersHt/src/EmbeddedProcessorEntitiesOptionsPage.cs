/*
 * Options page for embedded HTML entity settings, pairing an EntitiesOptionsControl with
 * EntitySettings read from the settings bundle. Save copies control state into the settings first,
 * while reset and refresh let the base class act before the control updates its UI.
 */
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.WinUI.Entities
{
    [FileTypeSettingsPage(
        Id = "HtmlEmbedded_EntitySettings",
        Name = "EntitiesSettingsPage_Name",
        Description = "EntitiesSettingsPage_Description",
        HelpTopic = "HTML_Entities")]
    public class EmbeddedProcessorEntitiesOptionsPage : AbstractFileTypeSettingsPage<EntitiesOptionsControl, EntitySettings>
    {
        public override object GetControl()
        {
            // A control is fetched from the base class and bound to the bundle and configuration
            // id only when none exists yet.
            if (Control == null)
            {
                EntitiesOptionsControl entitiesOptionsControl = base.GetControl() as EntitiesOptionsControl;
                // The as cast yields null for any other control type, which is then returned
                // unbound.
                if (entitiesOptionsControl != null)
                {
                    entitiesOptionsControl.SetSettingsConfiguration(SettingsBundle, FileTypeConfigurationId);
                }

                return entitiesOptionsControl;
            }

            return Control;
        }

        protected override EntitySettings CreateAndInitializeSettings()
        {
            EmbeddedHtmlEntitySettings settings = new EmbeddedHtmlEntitySettings();
            settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            return settings;
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Save()
        {
            // Edits shown in the control must reach the settings before the base save runs.
            Control.UpdateSettings();
            base.Save();
        }

        public override void Refresh()
        {
            base.Refresh();
            // Runs after the base refresh so the control shows the refreshed values.
            Control.UpdateUI();
        }
    }
}
