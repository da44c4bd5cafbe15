/*
 * List box of the active termbase's filters. LoadListBox gathers their names on a worker thread,
 * then fills the list on the caller's context after the await. The selection handler maps the
 * picked name back to its filter definition by name. The filterDefinitions field set during
 * loading is what the handler searches, so a selection needs a completed load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common;
using MultiTermResources = Garletor.MultiTerm.Core.Resources.ResourceLibrary;
using Garletor.MultiTerm.TMO.Interop;
using System.Threading.Tasks;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard
{
    public partial class FilterListBoxControl : UserControl
    {
        public FilterListBoxControl()
        {
            InitializeComponent();
        }

        private IFilterDefinition selectedFilter;

        FilterDefinitions filterDefinitions;

        private Garletor.MultiTerm.Studio.Common.Interfaces.ITermbaseService _TermbaseService;

        public IFilterDefinition SelectedFilter
        {
            get { return selectedFilter; }
            set { selectedFilter = value; }
        }

        /// <summary>
        /// The termbase is read before the await. The names then go into the list, and the text
        /// shows the termbase's current filter or the no-filter entry.
        /// </summary>
        public async void LoadListBox()
        {
            _TermbaseService = MultiTermServices.TermbaseService;
            var termbase = _TermbaseService.ActiveTermbase;
            var listFilters = await Task.Run(() => ListFilters(termbase));

            _listBox.Items.Clear();
            _listBox.Enabled = true;
            _listBox.Items.AddRange(listFilters.ToArray());
            if(termbase.Filter == null)
            {
                _listBox.Text = PluginResources.No_Filter;
            }
            else
            {
                _listBox.Text = termbase.Filter.Name;
            }
        }

        /// <summary>
        /// Puts the no-filter entry first, then adds the names of usable filters only.
        /// </summary>
        private List<string> ListFilters(TermbaseStatus termbase)
        {
            List<string> listFilters = new List<string>();
            listFilters.Add(PluginResources.No_Filter);
            // Stored for the selection handler, which searches this same collection.
            filterDefinitions = termbase.Termbase.FilterDefinitions;
            foreach (IFilterDefinition filterDefinition in filterDefinitions)
            {
                // only usable filters can be used in batch tasks
                if (filterDefinition.Usability == mtObjectUsability.mtObjectUsable)
                {
                    listFilters.Add(filterDefinition.Name);
                }
            }
            return listFilters;
        }
        /// <summary>
        /// Picking the no-filter entry, the loading text or an unknown name leaves the selection
        /// null, unless a usable definition shares that name.
        /// </summary>
        private void _listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var name = _listBox.SelectedItem.ToString();
            if(name != PluginResources.Loading)
            {
                foreach (IFilterDefinition filterDefinition in filterDefinitions)
                {
                    if (filterDefinition.Name == name)
                    {
                        selectedFilter = filterDefinition;
                        return;
                    }
                }
            }
            selectedFilter = null;
        }
    }
}
