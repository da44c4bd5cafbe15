/*
 * Keeps a configuration's quick inserts, in order, under the "QuickInserts" setting of its group.
 * QuickInsertSettings does not implement ISerializableListItem, so ObservableList writes the whole
 * list as one List value.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    /// <summary>
    /// The quick inserts a file type configuration offers, in their order.
    /// </summary>
    public class QuickInsertsSettings : FileTypeSettingsBase
    {
        private const string SettingQuickInserts = "QuickInserts";

        public QuickInsertsSettings()
        {
            ResetToDefaults();
        }

        public ObservableList<QuickInsertSettings> QuickInserts { get; private set; }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // A fresh list is created because populating appends. A missing setting leaves it
            // empty.
            QuickInserts = new ObservableList<QuickInsertSettings>();
            QuickInserts.PopulateFromSettingsGroup(group, SettingQuickInserts);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The list is always written, even when empty. No default is removed here.
            QuickInserts.SaveToSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingQuickInserts);
        }

        public override void ResetToDefaults()
        {
            QuickInserts = new ObservableList<QuickInsertSettings>();
        }
    }
}
