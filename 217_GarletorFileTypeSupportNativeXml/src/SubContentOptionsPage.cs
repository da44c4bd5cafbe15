using System.Resources;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.Core.Settings;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Defines the SubContent options page.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_SubContentSettings",
        Name = "XmlSubContentSettings_Name", Description = "XmlSubContentSettings_Description")]
    public class SubContentOptionsPage : AbstractFileTypeSettingsPage<SubContentOptionsControl, XmlSubContentSettings>
    {
        /// <summary>
        /// Resets the to defaults.
        /// </summary>
        public override void ResetToDefaults()
        {
            // Get modified SubContentFileTypeConfigurationIds to pass to filter
            Control.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;

            // The control receives the current ids before the base reset, so the list of file
            // types it offers is up to date when the defaults are shown.
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public override void Save()
        {
            // The control writes its edits into the settings first; otherwise the base save would
            // store the values from before this edit.
            Control.UpdateSettings();
            base.Save();
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public override void Refresh()
        {
            // Get modified SubContentFileTypeConfigurationIds to pass to filter
            Control.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;

            base.Refresh();
            Control.UpdateUI();
        }

        /// <summary>
        /// Called when the options page is deactivated.
        /// </summary>
        public override void OnDeactivate()
        {
            // Unlike Save, the base deactivation runs first and the control's edits are copied
            // into the settings after it.
            base.OnDeactivate();
            Control.UpdateSettings();
        }

        /// <summary>
        /// Called when the control is activated.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();
            // Ids are assigned after base activation and before UpdateUI, so the page is drawn
            // with the current set of file types.
            Control.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;
            Control.UpdateUI();
        }
    }
}
