using Garletor.FileTypeSupport.Filters.Json.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.Json.WinUI.Parser
{
    /// <summary>
    /// The control class for the JSON parser settings page. The settings page appears under the
    /// File Types tab of the Settings dialog.
    /// </summary>
    [FileTypeSettingsPage(Id = "JsonParserSettings", Name = "JsonParserSettingsPage_Name", Description = "JsonParserSettingsPage_Description", HelpTopic = "Json_Parser")]
    public class JsonParserOptionsPage : AbstractFileTypeSettingsPage<JsonParserOptionsControl, ParserSettings>
    {
        /// <summary>
        /// Loads the default settings for this page. 
        /// </summary>
        /// <exclude/>
        public override void ResetToDefaults()
        {
            // The base call replaces the settings with defaults first, so the control is refreshed
            // afterwards to show them instead of the old values.
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        /// <summary>
        /// Refreshes the page.
        /// </summary>
        /// <exclude/>
        public override void Refresh()
        {
            // Refresh the control only after the base has reloaded the settings, or the form keeps
            // showing stale values.
            base.Refresh();
            Control.UpdateControl();
        }

        /// <summary>
        /// Saves the page.
        /// </summary>
        /// <exclude/>
        public override void Save()
        {
            // Push the settings back to the settings bundle before we save.
            Control.UpdateSettings();
            // Runs after UpdateSettings so the edits already in the bundle are what gets saved.
            base.Save();
        }

        /// <summary>
        /// Called directly before a page is displayed in the GUI: sets up the settings and
        /// adds event handlers, etc.
        /// </summary>
        /// <exclude/>
        public override void OnActivate()
        {
            base.OnActivate();

            // The control has no settings until the page hands over its bundle and configuration
            // id here, so these assignments must come before UpdateControl reads them.
            Control.SettingsBundle = SettingsBundle;
            Control.FileTypeConfigurationId = FileTypeConfigurationId;

            Control.UpdateControl();
        }

        /// <summary>
        /// Called directly when the focus is moved away from this page: removes event handlers
        /// stored within a local cache, etc.
        /// </summary>
        /// <exclude/>
        public override void OnDeactivate()
        {
            // Push the settings back to the settings bundle before we deactivate.
            Control.UpdateSettings();
            base.OnDeactivate();
        }
    }
}
