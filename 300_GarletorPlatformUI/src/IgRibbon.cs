/*
 * Adapts a native Infragistics ribbon to the command-bar model by keeping the native tab
 * collection in step with the items the base command bar reports, and tagging each native tab with
 * the command-bar item that produced it. UpdateCommandBar syncs in two passes: it first drops tabs
 * whose item is gone, then walks the new items in order, reusing, creating or discarding tabs, and
 * finally applies any pending tab selection. The ribbon display mode is loaded from and written
 * back to a per-id user settings group, and is set to minimized while the window is in full
 * screen. Items being added get saved show/hide and custom-item customizations applied.
 */
namespace Garletor.Platform.UI
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using Platform.UI.Ribbon_Customization;
    using Garletor.Desktop.Platform;
    using Garletor.Desktop.Platform.CommandBars;
    using Garletor.Desktop.Platform.Implementation.CommandBars;
    using Garletor.Desktop.Platform.InternalUI;
    using Garletor.Desktop.Platform.Services;
    using Garletor.Platform.Interfaces;
    using Garletor.Platform.Interfaces.CommandBars;

    [ExcludeFromCodeCoverage]
    internal sealed class IgRibbon : IgCommandBar, IRibbon
    {
        // UI specific members
        private readonly Garletor.Desktop.Platform.IStudioWindow _window;
        private readonly Ribbon _nativeRibbon;
        private readonly UltraToolbarsDockArea _topDockArea;
        private readonly RibbonSettingsGroup _settings;

        // Other members
        private readonly IgRibbonTabItemCollection _items;
        /// <summary>
        /// Requested selection, kept even when no native tab for it exists yet.
        /// </summary>
        private IRibbonTab _selectedTab;
        /// <summary>
        /// Stays set until UpdateSelectedTab finds a native tab whose key matches the request, so a
        /// selection made before its tab exists is retried on later updates.
        /// </summary>
        private bool _updateSelectedTab;
        /// <summary>
        /// Display mode captured just before entering full screen and restored on leaving it.
        /// </summary>
        private RibbonDisplayMode _ribbonDisplayModeBeforeFullScreen;

        /// <summary>
        /// The saved display mode is applied before the PropertyChanged handler is attached, so
        /// this initial assignment is never written back to settings by this class.
        /// </summary>
        public IgRibbon(Garletor.Desktop.Platform.IStudioWindow window, string id, Ribbon nativeRibbon, UltraToolbarsDockArea topDockArea) : base(window, id)
        {
            _window = window;
            _nativeRibbon = nativeRibbon;
            _topDockArea = topDockArea;

            _items = new IgRibbonTabItemCollection(_nativeRibbon);
            _settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonSettingsGroup>(id);

            _nativeRibbon.DisplayMode = _settings.DisplayMode.Value;
            _nativeRibbon.ToolbarsManager.PropertyChanged += ToolbarsManagerOnPropertyChanged;

            _window.FullScreenModeChanging += WindowFullScreenModeChanging;
            _window.FullScreenModeChanged += WindowOnFullScreenModeChanged;
        }

        private void WindowFullScreenModeChanging(object sender, EventArgs e)
        {
            // Changing fires before the switch, so FullScreenMode still holds the old state;
            // capturing only when not yet full screen keeps the pre-full-screen mode rather than
            // Minimized.
            if (!_window.FullScreenMode)
            {
                _ribbonDisplayModeBeforeFullScreen = _nativeRibbon.DisplayMode;
            }
        }

        private void WindowOnFullScreenModeChanged(object sender, EventArgs e)
        {
            _nativeRibbon.DisplayMode = _window.FullScreenMode
                                            ? RibbonDisplayMode.Minimized
                                            : _ribbonDisplayModeBeforeFullScreen;
        }

        /// <summary>
        /// Native tabs whose Tag is not an IRibbonTab, including untagged ones, are left out.
        /// </summary>
        public IEnumerable<IRibbonTab> Tabs =>
            _items.Cast<RibbonTab>().Where(item => item.Tag != null)
                .Select(item => item.Tag).OfType<IRibbonTab>();

        public IRibbonTab SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                _selectedTab = value;
                _updateSelectedTab = true;

                // Without a native ribbon the flag stays set and the selection waits for a later
                // UpdateSelectedTab.
                if (_nativeRibbon != null)
                {
                    UpdateSelectedTab();
                }
            }
        }

        public void Dispose()
        {
            foreach (ICommandBarItem item in Items)
            {
                item.Dispose();
            }
        }

        public override void UpdateCommandBar(bool force)
        {
            // No sync runs while the backstage application menu is open; pending changes wait for
            // the next call.
            if (!_nativeRibbon.ApplicationMenu2010.IsOpen)
            {
                var newItems = GetActualItems();

                // A structural rebuild runs when the base marks the item set as changed or the
                // caller forces it; otherwise only visible ribbon tabs refresh.
                if (UpdateRequired | force)
                {
                    #region Validate and update RTs

                    // Remove obsolete tabs
                    RibbonTab[] resultRibbonTabs = new RibbonTab[_nativeRibbon.Tabs.Count];
                    _nativeRibbon.Tabs.CopyTo(resultRibbonTabs, 0);
                    // The loop walks a snapshot while tabIndex follows the same tab in the live
                    // collection; after a RemoveAt it is decremented so the loop increment lands
                    // on the next tab. Example: live [A,B,C] with B obsolete: i=1, tabIndex=1, B
                    // removed, tabIndex goes to 0 then 1, which is C, matching snapshot[2].
                    int tabIndex = 0;
                    for (var i = 0; i < resultRibbonTabs.Length; i++, tabIndex++)
                    {
                        var resultRibbonTab = resultRibbonTabs[i];
                        var tag = resultRibbonTab.Tag;
                        if (tag != null                                         // tag not null
                         && tag is ICommandBarItem commandBarItem               // tag is a valid command bar item
                         && newItems.Contains(commandBarItem))                  // command bar item is in the new collection
                        {
                            // item is in new collection, skip it
                            continue;
                        }
                        // Hosted controls are hidden first so a removed tab does not leave them
                        // showing, and a selected tab is deselected before it is removed.
                        HideCommandBarItemControls(_nativeRibbon.Tabs[tabIndex]);
                        if (_nativeRibbon.SelectedTab == _nativeRibbon.Tabs[tabIndex])
                        {
                            _nativeRibbon.SelectedTab = null;
                        }
                        _nativeRibbon.Tabs.RemoveAt(tabIndex);
                        tabIndex -= 1;
                    }

                    // update existing items and remove obsolete ones
                    int ii = 0, iItem = 0;
                    // After the first pass every remaining tab's Tag is an ICommandBarItem
                    // contained in newItems, which is what lets the cast below succeed; ii walks
                    // this snapshot and iItem is the matching position in the live collection.
                    resultRibbonTabs = new RibbonTab[_nativeRibbon.Tabs.Count];
                    _nativeRibbon.Tabs.CopyTo(resultRibbonTabs, 0);

                    foreach (var newItem in newItems)
                    {
                        ICommandBarItem resultItem = ii < resultRibbonTabs.Length ? (ICommandBarItem)resultRibbonTabs[ii].Tag : null;
                        // A tab is reused only when it is the next snapshot tab, so kept tabs stay
                        // in the order of newItems.
                        if (resultItem != null && newItem == resultItem)
                        {
                            ii += 1;
                            iItem += 1;
                            // Sub items are unwrapped so the wrapped ribbon tab refreshes its own
                            // content.
                            IRibbonTab ribbonTab = (newItem is SubCommandBarItem ? ((SubCommandBarItem)newItem).InnerItem : newItem) as IRibbonTab;
                            if (ribbonTab != null)
                            {
                                ribbonTab.UpdateCommandBar(force);
                            }
                        }
                        else
                        {
                            // Create may add any number of native tabs at iItem; the count
                            // difference says how many, and each is tagged with newItem and
                            // stepped over. Example: snapshot [A,B], newItems [B,A]: B does not
                            // match A, so a new B tab goes in at 0; A then matches and ii becomes
                            // 1; the loop below removes the old B.
                            int initialCount = _nativeRibbon.Tabs.Count;
                            newItem.Create(_items, iItem);
                            int ribbonTabCountDifference = _nativeRibbon.Tabs.Count - initialCount;
                            for (int i = 0; i < ribbonTabCountDifference; i++)
                            {
                                var ribbonTab = _nativeRibbon.Tabs[iItem++];
                                ribbonTab.Tag = newItem;
                            }
                        }
                    }
    
                    // Snapshot tabs not consumed by a match, such as ones passed over when a new
                    // tab was created ahead of them, are hidden and removed.
                    while (ii < resultRibbonTabs.Length)
                    {
                        HideCommandBarItemControls(resultRibbonTabs[ii]);
                        _nativeRibbon.Tabs.Remove(resultRibbonTabs[ii]);
                        ii += 1;
                    }

                    #endregion
                    ResetUpdateRequired();
                }
                else
                {
                    // update RTs
                    foreach (var ribbonTab in newItems.OfType<IRibbonTab>().Where(ribbonTab => ribbonTab.Visible))
                    {
                        // Without a structural change only visible items that are themselves
                        // ribbon tabs refresh; SubCommandBarItem wrappers are not unwrapped on
                        // this path.
                        ribbonTab.UpdateCommandBar(force);
                    }
                }

                // Runs after the tabs are in place so a newly created tab can now be found and
                // selected.
                UpdateSelectedTab();
            }
        }

        private void UpdateSelectedTab()
        {
            if (_updateSelectedTab)
            {
                // Matches the native Key against the requested item's Id; with no match the method
                // returns and the flag stays set for a later attempt.
                var selectedTab = _items.Tabs.Cast<RibbonTab>().FirstOrDefault(tab => tab.Key == ((ICommandBarItem)_selectedTab).Id);

                if (selectedTab != null)
                {
                    _nativeRibbon.SelectedTab = selectedTab;
                }
                else
                {
                    return;
                }

                ((IUltraControlElement)_topDockArea).MainUIElement.VerifyChildElements();
                _updateSelectedTab = false;
            }
        }

        /// <summary>
        /// Goes through every group of the tab; tools whose Tag is an ICommandBarControl get their
        /// hosted Control hidden, and other tools are untouched.
        /// </summary>
        private static void HideCommandBarItemControls(RibbonTab ribbonTab)
        {
            foreach (RibbonGroup ribbonGroup in ribbonTab.Groups)
            {
                HideCommandBarItemControls(ribbonGroup);
            }
        }

        private static void HideCommandBarItemControls(RibbonGroup ribbonGroup)
        {
            var commandBarControls =
                ribbonGroup.Tools.Cast<ToolBase>().Select(tool => tool.Tag).OfType<ICommandBarControl>();
            foreach (var commandBarControl in commandBarControls)
            {
                commandBarControl.Control.Visible = false;
            }
        }

        /// <summary>
        /// Persists the ribbon's display mode whenever the change chain holds a DisplayStyle change
        /// whose source is a Ribbon.
        /// </summary>
        private void ToolbarsManagerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var propChange =
                e.ChangeInfo.FindPropId(Infragistics.Win.UltraWinToolbars.PropertyIds.DisplayStyle);
            if (propChange != null)
            {
                var ribbon = propChange.Source as Ribbon;
                if (ribbon != null)
                {
                    _settings.DisplayMode.Value = ribbon.DisplayMode;
                }
            }
        }

        /// <summary>
        /// Applies saved customizations from the "Ribbon.Tabs.Locations" group, keyed by item Id,
        /// before the item joins the bar. Hide and Show set visibility, while any other or absent
        /// type leaves it as is. An item with no entry is marked not custom; if the group itself is
        /// missing, nothing changes.
        /// </summary>
        protected override void OnBeforeItemAdded(ICommandBarItem item, int index)
        {
            var allSettingsGroups = GlobalServices.UserSettingsService.UserSettings;
            var theCustomSettings = allSettingsGroups.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations");

            if (theCustomSettings != null)
            {
                var theCustomization = theCustomSettings.GetSetting(item.Id);

                if (theCustomization != null)
                {
                    #region a. set visibility for ribbon items, groups and tabs
                    if (theCustomization.CustomizationType != null)
                    {
                        if (theCustomization.CustomizationType.Value == Garletor.Platform.Interfaces.CommandBars.CustomizationType.Hide)
                        {
                            item.SetVisibility(false);
                        }
                        else if (theCustomization.CustomizationType.Value == Garletor.Platform.Interfaces.CommandBars.CustomizationType.Show)
                        {
                            item.SetVisibility(true);
                        }
                    }
                    #endregion

                    #region b. set isCustomTab
                    item.IsCustomItem = theCustomization.IsCustomItem;
                    #endregion
                }
                else
                {
                    item.IsCustomItem = false;
                }
            }
        }

        public IRibbonTab FindRibbonTabByPath(string path)
        {
            // A null or empty path fails validation; a path that resolves to something other than
            // a ribbon tab yields null.
            Validation.NotNullOrEmpty(path, "path");
            return FindByPath(path) as IRibbonTab;
        }
    }
}
