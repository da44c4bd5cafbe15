using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// The entity settings page: the entity sets, each with a check box that turns it on, and the
    /// entities of the selected set with whether each is on, read and written.
    /// </summary>
    public class EntitiesOptionsControl : UserControl, IFileTypeSettingsAware<EntitySettings>
    {
        private readonly CheckedListBox _sets = new CheckedListBox { Dock = DockStyle.Left, Width = 180, CheckOnClick = true, IntegralHeight = false };
        private readonly DataGridView _mappings = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public EntitiesOptionsControl()
        {
            Controls.Add(_mappings);
            Controls.Add(_sets);
            _sets.SelectedIndexChanged += (sender, e) => ShowSelectedSet();
        }

        private EntitySettings _settings;

        /// <summary>
        /// The settings the control shows and edits; the control shows them as soon as it gets them.
        /// </summary>
        public EntitySettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Reads the settings of the configuration from the bundle when the control has none yet.
        /// </summary>
        public void SetSettingsConfiguration(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            if (Settings == null && settingsBundle != null)
            {
                Settings = new EntitySettings();
                Settings.PopulateFromSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
            UpdateUI();
        }

        /// <summary>
        /// Shows the first set again, as the page shows when it opens.
        /// </summary>
        public void ResetToDefaults()
        {
            if (_sets.Items.Count > 0)
            {
                _sets.SelectedIndex = 0;
            }
        }

        public void UpdateUI()
        {
            _sets.Items.Clear();
            if (Settings == null)
            {
                return;
            }
            foreach (var set in Settings.EntitySets.Values)
            {
                _sets.Items.Add(set.Name, set.Active);
            }
            ResetToDefaults();
        }

        /// <summary>
        /// The set check boxes go into the settings; the entities' check boxes are bound to them.
        /// </summary>
        public void UpdateSettings()
        {
            _mappings.EndEdit();
            if (Settings == null)
            {
                return;
            }
            for (var i = 0; i < _sets.Items.Count; i++)
            {
                Settings.EntitySets[(string)_sets.Items[i]].Active = _sets.GetItemChecked(i);
            }
        }

        private void ShowSelectedSet()
        {
            var name = _sets.SelectedItem as string;
            _mappings.DataSource = name != null && Settings != null && Settings.EntitySets.TryGetValue(name, out var set)
                ? new BindingList<EntityMapping>(set.Mappings.ToList())
                : null;
        }
    }
}
