/*
 * Builds and drives the terminology search and filter controls on a ribbon tab and keeps them in
 * step with the active termbase. The constructor finds or creates the two ribbon groups, builds
 * the controls once, then subscribes to termbase-service and catalogue events. Those events
 * re-enable the controls, rebuild the filter list and reflect the service's search order and mode
 * in the menus. Typed searches feed a most-recently-used list of up to 30 entries, persisted in
 * user settings under indexed keys. Saved searches are appended as tab-separated lines to a file
 * in the user's application data folder.
 */
using System;
using System.IO;
using System.Text;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Studio.Editor.Actions.Search;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common;
using Garletor.Versioning;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Editor.Ribbons
{
    /// <summary>
    /// Implements the search ribbon display 
    /// </summary>
    public partial class SearchRibbon
    {
        #region Fields

        /// <summary>
        /// Ribbon tab that holds both groups; the constructor looks groups up on it by path before
        /// creating them.
        /// </summary>
        private IRibbonTab _RibbonTab;
        private ICatalogueService _CatalogueService;
        /// <summary>
        /// While false, filter-combo selection changes are ignored, so that repopulating the list
        /// in InitFilters does not push a filter back to the termbase service.
        /// </summary>
        private bool _UserAction;
        /// <summary>
        /// Maximum number of entries kept in the search-pattern drop-down and in the saved
        /// settings.
        /// </summary>
        private const int _cMruLength = 30;
        private System.Windows.Forms.Timer _Timer;
        private ICommandBarComboBox _Filters;
        private ICommandBarDynamicActionMenu _OrderMenu;
        /// <summary>
        /// Text of the last search written by _TermbaseService_SearchSave; it starts as null, so
        /// the first non-empty save always goes ahead.
        /// </summary>
        private string _PreviousSearch;
        private ICommandBarDynamicActionMenu _SearchMenu;
        private ICommandBarSearchComboBox _SearchPatterns;

        private IRibbonGroup _searchGroup;
        private IRibbonGroup _filtersGroup;

        /// <summary>
        /// _actionsAdded prevents the search UI from being built more than once
        /// </summary>
        private bool _actionsAdded;
        #endregion Fields 

        /// <summary>
        /// Create a new searchRibbon
        /// </summary>
        /// <param name="ribbonTab">The Application Ribbon to add to</param>
        /// <param name="catalogueService">The catalogue service</param>
        /// <param name="termbaseService">The termbase service</param>
        public SearchRibbon(IRibbonTab ribbonTab, ICatalogueService catalogueService, ITermbaseService termbaseService)
        {
            _UserAction = true;
            _RibbonTab = ribbonTab;
            _CatalogueService = catalogueService;
            _TermbaseService = termbaseService;

            // Reusing an existing group by path avoids adding a second group with the same id when
            // another SearchRibbon has already been created on this tab.
            _searchGroup = _RibbonTab.FindRibbonGroupByPath("MultiTerm.Studio.MTSearchRibbonGroup") ??
                _RibbonTab.CreateRibbonGroup("MultiTerm.Studio.MTSearchRibbonGroup", PluginResources.SearchRibbonGroup);

            _filtersGroup = _RibbonTab.FindRibbonGroupByPath("MultiTerm.Studio.MTFiltersRibbonGroup") ??
                _RibbonTab.CreateRibbonGroup("MultiTerm.Studio.MTFiltersRibbonGroup", PluginResources.FiltersRibbonGroup);

           _actionsAdded = false;
            // Build must run before AddEventHandlers, which subscribes to _Filters and would fail
            // on a null combo box otherwise.
            Build();
            AddEventHandlers();
            CreateTimer();
        }

        #region Methods
        private void CreateTimer()
        {
            // Each tick focuses the search box, puts the caret at the start and stops the timer,
            // so every start gives one focus change 200 ms later.
            _Timer = new System.Windows.Forms.Timer();
            _Timer.Interval = 200;
            _Timer.Tick += new EventHandler(_Timer_Tick);
        }

        /// <summary>
        /// Add the search group to the ribbon tab after the languages group
        /// </summary>
        public void AddSearchGroup()
        {
            _RibbonTab.InsertAfter("MultiTerm.Studio.MTLanguagesRibbonGroup", _searchGroup);
        }

        /// <summary>
        /// Add the filters group to the ribbon tab after the search group
        /// </summary>
        public void AddFilterGroup()
        {
            _RibbonTab.InsertAfter("MultiTerm.Studio.MTSearchRibbonGroup", _filtersGroup);
        }

        private void Build()
        {
            // The guard makes Build callable on every termbase activation while creating the
            // controls only once.
            if (_actionsAdded)
            {
                return;
            }

            _SearchPatterns = _searchGroup.CreateCommandBarSearchComboBox("MultiTerm.Studio.SearchControl");
            _SearchPatterns.InactiveText = PluginResources.SearchLabel;
            _SearchPatterns.DropDownStyle = CommandBarComboBoxDropDownStyle.Simple;
            _SearchPatterns.Width = 160;
            _SearchPatterns.KeyDown += _SearchPatterns_KeyDown;
            _SearchPatterns.TextChanged += _SearchPatterns_TextChanged;
            _SearchPatterns.KeyTip = PluginResources.SearchPatternsKeyTip;
            _searchGroup.Add(_SearchPatterns);
            // Search input stays disabled until a termbase is activated.
            _SearchPatterns.Enabled = false;
            RestoreSearchPatterns();

            // The order of these three actions fixes the indices 0, 1 and 2 that
            // _TermbaseService_SearchOrderChanged uses.
            _OrderMenu = _searchGroup.CreateCommandBarDynamicActionMenu("MultiTerm.Studio.SearchOrderMenu",
                    "MultiTerm.Studio.OrderHierarchicalAction", "MultiTerm.Studio.OrderParallelAction",
                    "MultiTerm.Studio.OrderSequentialAction");
            _OrderMenu.ShowText = false;
            _searchGroup.Add(_OrderMenu);

            // The order of these three actions fixes the indices 0, 1 and 2 that
            // _TermbaseService_SearchModeChanged uses.
            _SearchMenu = _searchGroup.CreateCommandBarDynamicActionMenu("MultiTerm.Studio.SearchModeMenu",
                "MultiTerm.Studio.SearchNormalAction", "MultiTerm.Studio.SearchFuzzyAction", "MultiTerm.Studio.SearchFulltextAction");
            _SearchMenu.ShowText = false;
            _searchGroup.Add(_SearchMenu);
            _searchGroup.Add("MultiTerm.Studio.SearchTextAction");
            _searchGroup.Add("MultiTerm.Studio.SearchNextAction");
            _searchGroup.Add("MultiTerm.Studio.SearchPreviousAction");

            ICommandBarMenu advancedSearch = _searchGroup.CreateCommandBarMenu(
                "MultiTerm.Studio.AdvancedSearchMenu", PluginResources.AdvancedSearchMenu_Name,
                PluginResources.AdvancedSearchMenu_Description, PluginResources.AdvancedSearch_Icon, ActionSize.Large);
            advancedSearch.Add("MultiTerm.Studio.SearchDuplicatesAction");
            advancedSearch.Add("MultiTerm.Studio.SearchIncompleteAction");
            advancedSearch.Add("MultiTerm.Studio.GotoEntryAction");
            _searchGroup.Add(advancedSearch);

            // Clearing the text leaves every action in the search group as an icon only; the
            // advanced search menu is skipped and keeps its label.
            foreach (ICommandBarItem item in _searchGroup.Items)
            {
                if (item is ICommandBarAction action && action.Id != "MultiTerm.Studio.AdvancedSearchMenu")
                {
                    action.Text = string.Empty;
                }
            }

            _Filters = _filtersGroup.CreateCommandBarComboBox("MultiTerm.Studio.FilterControl");
            // DropDownList stops free text, so the selection is always one of the items built in
            // InitFilters.
            _Filters.DropDownStyle = CommandBarComboBoxDropDownStyle.DropDownList;
            _Filters.Width = 160;
            _Filters.KeyTip = PluginResources.FiltersCombo_KeyTip;
            _filtersGroup.Add(_Filters);
            _filtersGroup.Add("MultiTerm.Studio.FilterModeAction");
            _filtersGroup.Add("MultiTerm.Studio.SearchTargetRequiredAction");

            _SearchPatterns.Enabled = false;
            _Filters.Enabled = false;

            _actionsAdded = true;
        }

        private void AddEventHandlers()
        {
            _Filters.SelectedIndexChanged += _Filters_SelectedIndexChanged;
            _TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;
            _TermbaseService.TermbaseClosed += _TermbaseService_TermbaseClosed;
            _TermbaseService.DefaultFocus += _TermbaseService_DefaultFocus;
            _TermbaseService.SearchModeChanged += _TermbaseService_SearchModeChanged;
            _TermbaseService.SearchOrderChanged += _TermbaseService_SearchOrderChanged;
            _TermbaseService.SearchId += _TermbaseService_SearchId;
            _TermbaseService.SearchText += _TermbaseService_SearchText;
            _TermbaseService.SearchFieldActivate += _TermbaseService_SearchFieldActivate;
            _TermbaseService.SearchSave += _TermbaseService_SearchSave;
            _TermbaseService.TargetTermRequiredChanged += _TermbaseService_TargetTermRequiredChanged;
            _TermbaseService.IndicesChanged += _TermbaseService_IndicesChanged;
            _CatalogueService.ObjectChanged += _CatalogueService_ObjectChanged;
        }

        private void _SearchPatterns_TextChanged(object sender, EventArgs e)
        {
            _TermbaseService.SearchTerm = _SearchPatterns.Text;
        }

        private void _SearchPatterns_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The Return key only searches when the active termbase's connection check passes;
            // otherwise nothing is searched or recorded.
            if (e.KeyCode == System.Windows.Forms.Keys.Return && TermbaseUtilities.CheckTermbaseConnection(_TermbaseService.ActiveTermbase, true))
            {
                _TermbaseService.Search(_SearchPatterns.Text);
                // Already-listed text is not moved to the top. Otherwise, with 30 items the last
                // one (index 29) is dropped before inserting at 0, so the list stays at 30; e.g.
                // 12 items become 13.
                if (!_SearchPatterns.Items.Contains(_SearchPatterns.Text))
                {
                    if (_SearchPatterns.Items.Count == _cMruLength)
                    {
                        _SearchPatterns.Items.RemoveAt(_cMruLength - 1);
                    }
                    _SearchPatterns.Items.Insert(0, _SearchPatterns.Text);
                    SaveSearchPatterns();
                }
            }
        }

        private void _Timer_Tick(object sender, EventArgs e)
        {
            _SearchPatterns.SetFocus();
            _SearchPatterns.SetSelection(0, 0);
            _Timer.Stop();
        }

        private void _Filters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_UserAction)
            {
                // The first item, "No filter", carries a null feature, so selecting it passes a
                // null filter to SetFilter.
                ComplexListItem item = (ComplexListItem)_Filters.SelectedItem;
                IFilterDefinition filter = null;
                if (item != null)
                {
                    filter = (IFilterDefinition)item.Features["item"];
                }
                if (_TermbaseService.ActiveTermbase != null)
                {
                    // Without an active termbase the filter is not applied, but focus is still
                    // handed back below.
                    _TermbaseService.SetFilter(filter);
                }
                _TermbaseService.SetDefaultFocus();
            }
        }

        private void _TermbaseService_DefaultFocus()
        {
        }

        private void _TermbaseService_SearchId()
        {
            // Treats the search-box text as an entry number and shows that entry.
            EntryUtilities.ShowEntryNumber(_SearchPatterns.Text);
        }

        /// <summary>
        /// Same search and MRU update as pressing Return in the search box, triggered by the
        /// service instead.
        /// </summary>
        private void _TermbaseService_SearchText()
        {
            if (TermbaseUtilities.CheckTermbaseConnection(_TermbaseService.ActiveTermbase, true))
            {
                _TermbaseService.Search(_SearchPatterns.Text);

                if (!_SearchPatterns.Items.Contains(_SearchPatterns.Text))
                {
                    if (_SearchPatterns.Items.Count == _cMruLength)
                    {
                        _SearchPatterns.Items.RemoveAt(_cMruLength - 1);
                    }

                    _SearchPatterns.Items.Insert(0, _SearchPatterns.Text);
                    SaveSearchPatterns();
                }
            }
        }

        private void _TermbaseService_SearchFieldActivate()
        {
            _SearchPatterns.SetFocus();
        }

        private void _TermbaseService_SearchSave()
        {
            // Empty text and a repeat of the previous saved search each show a short message and
            // write nothing.
            if ("" == _SearchPatterns.Text)
            {
                Notify.TemporaryMessage(PluginResources.Search_LogString_Empty);
                return;
            }

            if (_PreviousSearch == _SearchPatterns.Text)
            {
                Notify.TemporaryMessage(PluginResources.Search_LogString_Unchanged);
                return;
            }

            _PreviousSearch = _SearchPatterns.Text;

            string user = TermUtilities.GetCurrentUser(_TermbaseService.ActiveTermbase);
            // Record layout is the search text, the source index label and the current user,
            // separated by tabs.
            string record = _SearchPatterns.Text + "\t" + _TermbaseService.ActiveTermbase.Source.Label + "\t" + user;

            string filename = VersionedPaths.UserAppDataPath + "\\Multiterm.msf";
            Notify.TemporaryMessage(PluginResources.Search_Saved + " " + filename, 4000);

            // The file is opened in append mode with Unicode encoding, so each save adds one line
            // and earlier lines are kept.
            StreamWriter sw = new StreamWriter(filename, true, Encoding.Unicode);
            sw.WriteLine(record);
            sw.Close();
        }

        private void _TermbaseService_SearchOrderChanged(tSearchOrder order)
        {
            // Values other than these three leave the current menu action unchanged.
            switch (order)
            {
                case tSearchOrder.ORDER_HIERARCHICAL:
                    _OrderMenu.CurrentAction = _OrderMenu.Actions[0];
                    break;
                case tSearchOrder.ORDER_PARALLEL:
                    _OrderMenu.CurrentAction = _OrderMenu.Actions[1];
                    break;
                case tSearchOrder.ORDER_SEQUENTIAL:
                    _OrderMenu.CurrentAction = _OrderMenu.Actions[2];
                    break;
            }
        }

        private void _TermbaseService_SearchModeChanged(tSearchMode mode)
        {
            // Values other than these three leave the current menu action unchanged.
            switch (mode)
            {
                case tSearchMode.SEARCH_NORMAL:
                    _SearchMenu.CurrentAction = _SearchMenu.Actions[0];
                    break;
                case tSearchMode.SEARCH_FUZZY:
                    _SearchMenu.CurrentAction = _SearchMenu.Actions[1];
                    break;
                case tSearchMode.SEARCH_FULLTEXT:
                    _SearchMenu.CurrentAction = _SearchMenu.Actions[2];
                    break;
            }
        }

        private void _TermbaseService_TargetTermRequiredChanged(bool targetRequired)
        {
            ICommandBarAction targetrequiredAction = (ICommandBarAction)_filtersGroup["MultiTerm.Studio.SearchTargetRequiredAction"];
            var termbase = _TermbaseService.ActiveTermbase;
            var status = _TermbaseService.ApplicationStatus;
            // The checkbox follows the service's ApplicationStatus.TargetRequired and is written
            // only when it differs.
            if (targetrequiredAction.Action.Checked != status.TargetRequired)
            {
                targetrequiredAction.Action.Checked = status.TargetRequired;
            }
        }

        private void InitFilters(TermbaseStatus termbase)
        {
            // Suppresses _Filters_SelectedIndexChanged while the list is cleared and refilled.
            _UserAction = false;
            _Filters.Items.Clear();
            _Filters.Text = "";

            // With no termbase the combo box is left empty with blank text.
            if (termbase == null)
                return;

            ComplexListItem item = new ComplexListItem();
            item.Name = ResourceLibrary.GetString("No_Filter");
            item.Features["item"] = null;
            _Filters.Items.Add(item);

            // Only filters reported as usable are listed, after the "No filter" entry; each item
            // keeps its definition in Features["item"] for the selection handler.
            foreach (IFilterDefinition filter in termbase.Termbase.FilterDefinitions)
            {
                if (filter.Usability == mtObjectUsability.mtObjectUsable)
                {
                    item = new ComplexListItem();
                    item.Name = filter.Name;
                    item.Features["item"] = filter;
                    _Filters.Items.Add(item);
                }
            }
            // Shows the termbase's current filter, or "No filter" when it has none.
            if (termbase.Filter == null)
            {
                _Filters.Text = ResourceLibrary.GetString("No_Filter");
            }
            else
            {
                _Filters.Text = termbase.Filter.Name;
            }
            _UserAction = true;
        }

        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            // After the first call Build returns at once; it is called here so the controls exist
            // before they are filled.
            Build();
            InitFilters(termbase);
            // A null termbase disables both controls, which is how a closed termbase clears the
            // ribbon.
            _SearchPatterns.Enabled = (termbase != null);
            _Filters.Enabled = (termbase != null);

            if (termbase == null)
                return;

            ICommandBarAction filterhighlight = (ICommandBarAction)_filtersGroup["MultiTerm.Studio.FilterModeAction"];

            // DoNotExecute is set around the assignment so that changing the checkbox does not run
            // the filter-mode action itself.
            if (filterhighlight.Action.Checked == termbase.FilterHighlight)
            {
                FilterModeAction.DoNotExecute = true;
                filterhighlight.Action.Checked = !termbase.FilterHighlight;
                FilterModeAction.DoNotExecute = false;
            }

            // Re-reads order and mode from the service so the menus match the newly active
            // termbase.
            _TermbaseService_SearchOrderChanged(_TermbaseService.SearchOrder);
            _TermbaseService_SearchModeChanged(_TermbaseService.SearchMode);
            SetSearchPatternsLeftToRight(termbase.Source);
        }

        private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            // The first pass of the close notification is ignored; only later passes can reset the
            // controls.
            if (1 == pass)
                return;

            // When no termbase remains active, passing null disables the controls and empties the
            // filter list.
            if (_TermbaseService.ActiveTermbase == null)
            {
                _TermbaseService_TermbaseActivated(null);
            }
        }

        private void _TermbaseService_IndicesChanged(IIndex source, IIndex target)
        {
            SetSearchPatternsLeftToRight(source);
        }

        private void SetSearchPatternsLeftToRight(IIndex source)
        {
        }

        private void _CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
        {
            // Refreshes filters when the change is not tied to a termbase (null) or concerns the
            // active one; changes to other termbases are ignored.
            if ((termbase == null) || ((_TermbaseService.ActiveTermbase != null) && (termbase.Id == _TermbaseService.ActiveTermbase.Id)))
            {
                // For a null termbase the active one is used; if that is also null, InitFilters
                // just empties the list.
                InitFilters(termbase ?? _TermbaseService.ActiveTermbase);
            }
        }

        private void RestoreSearchPatterns()
        {
            var settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSearchPatterns");

            // Fixed 30-slot array; slots past the last stored pattern remain null.
            Array strArray = Array.CreateInstance(typeof(string), _cMruLength);
            string searchitem = string.Empty;
            int i = 0;

            for (i = 0; i < _cMruLength; i++)
            {
                // Reading stops at the first missing or empty key, so i ends as the number of
                // patterns read, from 0 up to 30.
                settings.GetSetting<string>("MultiTerm.Studio.EditorSearchPattern" + i.ToString(), out searchitem);
                if (string.IsNullOrEmpty(searchitem))
                {
                    break;
                }

                strArray.SetValue(searchitem, i);
            }

            // Sorting puts the null slots first and the read strings last, in alphabetical order.
            // Example: stored b, a, c give 27 nulls then a, b, c.
            Array.Sort(strArray);

            // Starting at 30 - i adds just the i read patterns; in the example j runs 27 to 29 and
            // adds a, b, c. The restored list is therefore alphabetical rather than in MRU order.
            for (int j = _cMruLength - i; j < _cMruLength; j++)
            {
                _SearchPatterns.Items.Add(strArray.GetValue(j));
            }
        }

        private void SaveSearchPatterns()
        {
            var settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSearchPatterns");

            // Clear the setting
            settings.Reset();
            // Resetting first removes keys left over from a longer previous list, and the items
            // are then rewritten as EditorSearchPattern0, 1, 2 in list order, which
            // RestoreSearchPatterns reads back.
            int i = 0;

            foreach (string pattern in _SearchPatterns.Items)
            {
                settings.GetSetting<string>("MultiTerm.Studio.EditorSearchPattern" + i.ToString()).Value = pattern;
                i++;
            }
            GlobalServices.UserSettingsService.Stop();
        }

        #endregion Methods 
    }
}
