using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    /// <summary>
    /// Picks the filter a batch edit runs over: "no filter" or one of the active termbase's usable filters, the
    /// termbase's current filter chosen at first.
    /// </summary>
    public class FilterSelectControl : UserControl
    {
        private readonly ComboBox _comboBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly List<IFilterDefinition> _filters = new List<IFilterDefinition>();

        public FilterSelectControl()
        {
            Height = _comboBox.Height;
            Controls.Add(_comboBox);
            _comboBox.SelectedIndexChanged += _comboBox_SelectedIndexChanged;
        }

        /// <summary>The filter chosen; null for no filter.</summary>
        public IFilterDefinition SelectedFilter { get; set; }

        public void LoadComboBox()
        {
            var termbase = MultiTermServices.TermbaseService?.ActiveTermbase;
            _comboBox.Items.Clear();
            _filters.Clear();
            _comboBox.Items.Add(PluginResources.No_Filter);
            _filters.Add(null);
            if (termbase == null)
            {
                _comboBox.SelectedIndex = 0;
                return;
            }

            foreach (IFilterDefinition filterDefinition in termbase.Termbase.FilterDefinitions)
            {
                // only usable filters can be used in batch tasks
                if (filterDefinition.Usability == mtObjectUsability.mtObjectUsable)
                {
                    _comboBox.Items.Add(filterDefinition.Name);
                    _filters.Add(filterDefinition);
                }
            }
            int current = termbase.Filter == null ? 0 : _filters.FindIndex(filter => filter != null && filter.Name == termbase.Filter.Name);
            _comboBox.SelectedIndex = Math.Max(0, current);
        }

        private void _comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedFilter = _comboBox.SelectedIndex >= 0 ? _filters[_comboBox.SelectedIndex] : null;
        }
    }
}
