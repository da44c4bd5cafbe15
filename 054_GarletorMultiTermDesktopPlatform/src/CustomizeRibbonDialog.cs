/*
 * Implements a modal dialog with two tabs: one for ribbon tabs, groups and actions, and one for
 * the quick access toolbar. Each tab hosts a RibbonCustomizationControl that records the user's
 * changes in keyed maps. When the form closes with DialogResult OK, the Update methods write those
 * maps into named user settings groups, show or hide the matching command bar items, and prune
 * stored entries the controls no longer report. RefreshCommandBars then removes items marked New
 * from the live bars, saves the settings, re-adds command bar extensions for all views and updates
 * the window's command bars. Each control's ResetCustomizations event instead clears the related
 * settings groups, refreshes the bars and closes the dialog.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.WinForms.Ribbon_Customization;
using ActionOrigin = Garletor.MultiTerm.Desktop.Platform.CommandBars.ActionOrigin;
using TabPage = System.Windows.Forms.TabPage;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// The form's state lives in the ribbon and QAT references taken from the window and in the two
    /// customization controls. The changed-item maps of those controls drive every save, prune and
    /// refresh step below.
    /// </summary>
    public class CustomizeRibbonDialog : Form, IDialog
    {
        /// <summary>
        /// Obtained with an as cast from window.CommandBars.Ribbon, so it is null when the ribbon
        /// is not an IgRibbon. Tabs are indexed by key directly on it, while groups and actions are
        /// reached through FindChildCommandBarByPath.
        /// </summary>
        private IgRibbon ribbon;
        /// <summary>
        /// Quick access toolbar, also taken with an as cast. QAT actions are looked up and removed
        /// by key on it.
        /// </summary>
        private IgRibbonQuickAccessToolbar ribbonQAT;
        /// <summary>
        /// Concrete window, handed to both controls in the Load handler and used by
        /// RefreshCommandBars to re-add extensions and update the bars.
        /// </summary>
        private StudioWindow studioWindow;

        /// <summary>
        /// Container created in InitializeComponent that owns imageListActions, so Dispose releases
        /// the image list with the form.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanelMain;
        private TabControl tabControlMain;
        private TabPage tabPageCustomizeRibbon;
        private TabPage tabPageQAT;
        private Panel panelButtons;
        private Button btnOK;
        private Button btnCancel;
        private ImageList imageListActions;
        private RibbonCustomizationControl ribbonCustomizationControl;
        private RibbonCustomizationControl ribbonCustomizationControlQAT;

        /// <summary>
        /// InitializeComponent must run first because every control used below is created there.
        /// The QAT control's IsQATCustomization is set to true here, after InitializeComponent left
        /// it false, so this later value wins. Opening from ActionOrigin.QAT selects the QAT tab;
        /// any other origin keeps the designer's SelectedIndex of 0, the ribbon tab.
        /// </summary>
        public CustomizeRibbonDialog(IStudioWindow window, ActionOrigin origin)
        {
            InitializeComponent();
            ResizeTabControl();
            studioWindow = window as StudioWindow;
            ribbon = window.CommandBars.Ribbon as IgRibbon;
            ribbonQAT = window.CommandBars.RibbonQuickAccessToolbar as IgRibbonQuickAccessToolbar;
            // Each control gets its own reset handler. The ribbon one resets the tab, group and
            // action settings groups, and the QAT one resets only the two QAT groups.
            ribbonCustomizationControl.IsQATCustomization = false;
            ribbonCustomizationControl.ResetCustomizations += RibbonCustomizationControlOnResetCustomizations;
            ribbonCustomizationControlQAT.IsQATCustomization = true;
            ribbonCustomizationControlQAT.ResetCustomizations += RibbonCustomizationControlQatOnResetCustomizations;
            if (origin == ActionOrigin.QAT)
            {
                tabControlMain.SelectedTab = tabPageQAT;
            }
        }

        /// <summary>
        /// IDialog members: visibility and the window handle both come straight from the form.
        /// </summary>
        public bool IsVisible => Visible;

        public IWin32Window NativeWindow => this;

        /// <summary>
        /// Load handler wired in InitializeComponent. The StudioWindow assignment is skipped while
        /// DesignMode is true, so the controls only receive the window at run time.
        /// </summary>
        private void CustomizeRibbonDialog_Load(object sender, System.EventArgs e)
        {
            if (!DesignMode)
            {
                ribbonCustomizationControl.StudioWindow = studioWindow;
                ribbonCustomizationControlQAT.StudioWindow = studioWindow;
            }
            Reload();
        }

        /// <summary>
        /// When the ribbon control is taller or wider than tabControlMain, that dimension becomes
        /// the control's size plus 20, and any other dimension keeps its value. For example, a
        /// 400x300 tab control holding a 500x280 control becomes 520x300. Only the ribbon control's
        /// size is checked, and this runs in the constructor before the window is read.
        /// </summary>
        private void ResizeTabControl()
        {
            var newSize = tabControlMain.Size;
            if (tabControlMain.Size.Height < ribbonCustomizationControl.Size.Height)
            {
                newSize.Height = ribbonCustomizationControl.Size.Height + 20;
            }
            if (tabControlMain.Size.Width < ribbonCustomizationControl.Size.Width)
            {
                newSize.Width = ribbonCustomizationControl.Size.Width + 20;
            }
            tabControlMain.Size = newSize;
        }

        private void Reload()
        {
        }

        /// <summary>
        /// Changes are applied only when the form closes with DialogResult OK, which btnOK sets.
        /// Any other result leaves the settings untouched here, including the Close called by the
        /// reset handlers. Ribbon settings are written before QAT settings, and RefreshCommandBars
        /// comes last because it saves the settings just written and then updates the bars.
        /// </summary>
        private void CustomizeRibbonDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                UpdateRibbon();
                UpdateQAT();
                RefreshCommandBars();
            }
        }
         
        /// <summary>
        /// Removes from the ribbon each tab that the control's map marks New and custom, if the
        /// ribbon still holds it. Tabs of any other customization type are left in place. The pass
        /// reads the control's map, not the saved settings.
        /// </summary>
        private void RefreshCustomRibbonTabs()
        {
            foreach (var changedRibbonTab in ribbonCustomizationControl.RibbonTabsChanged.Keys)
            {
                var tabLocation = ribbonCustomizationControl.RibbonTabsChanged[changedRibbonTab];
                if (tabLocation.CustomizationType != null && tabLocation.CustomizationType == CustomizationType.New)
                {
                    // IsCustomItem is read through Value, so New entries are expected to carry a
                    // value for it.
                    if (tabLocation.IsCustomItem.Value && ribbon[changedRibbonTab] != null)
                    {
                        ribbon.Remove(changedRibbonTab);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the tab pass but for groups. Each group key maps to a list of locations. For
        /// each New custom location with a non-blank Path, the parent bar at that path is found and
        /// the group is removed from it if present. A key placed in two locations is handled once
        /// per location.
        /// </summary>
        private void RefreshCustomRibbonGroups()
        {
            foreach (var ribbonGroup in ribbonCustomizationControl.RibbonGroupsChanged.Keys)
            {
                foreach (var groupLocation in ribbonCustomizationControl.RibbonGroupsChanged[ribbonGroup])
                {
                    if (groupLocation.CustomizationType != null && groupLocation.CustomizationType == CustomizationType.New)
                    {
                        if (groupLocation.IsCustomItem.Value && !string.IsNullOrWhiteSpace(groupLocation.Path))
                        {
                            var parentBar = ribbon.FindChildCommandBarByPath(groupLocation.Path);
                            if (parentBar != null && parentBar[ribbonGroup] != null)
                            {
                                parentBar.Remove(ribbonGroup);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Action version of the pass. For every New custom location of an action, the action is
        /// removed from the bar found at that location's Path when the bar holds it. Unlike the
        /// group pass, a blank Path is not filtered out before FindChildCommandBarByPath.
        /// </summary>
        private void RefreshCustomRibbonActions()
        {
            foreach (var ribbonActionKey in ribbonCustomizationControl.RibbonActionsChanged.Keys)
            {
                foreach (var actionLocation in ribbonCustomizationControl.RibbonActionsChanged[ribbonActionKey])
                {
                    if (actionLocation.CustomizationType != null && actionLocation.CustomizationType == CustomizationType.New)
                    {
                        if (actionLocation.IsCustomItem.Value)
                        {
                            var parentBar = ribbon.FindChildCommandBarByPath(actionLocation.Path);
                            if (parentBar != null && parentBar[ribbonActionKey] != null)
                            {
                                parentBar.Remove(ribbonActionKey);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// QAT counterpart of the passes above. Each changed QAT key has a single location, and New
        /// custom entries are removed from ribbonQAT if it holds them.
        /// </summary>
        private void RefreshCustomQATRibbonActions()
        {
            foreach (var ribbonActionKey in ribbonCustomizationControlQAT.QATActionsChanged.Keys)
            {
                var qatLocation = ribbonCustomizationControlQAT.QATActionsChanged[ribbonActionKey];
                if (qatLocation.CustomizationType != null && qatLocation.CustomizationType == CustomizationType.New)
                {
                    if (qatLocation.IsCustomItem.Value && ribbonQAT[ribbonActionKey] != null)
                    {
                        ribbonQAT.Remove(ribbonActionKey);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every changed QAT entry to the Ribbon.QAT.Locations settings group, whatever its
        /// type. New entries then make the item with the same key visible on the main ribbon. Other
        /// entries hide the QAT item with that key once the setting is confirmed present. Finally,
        /// stored QAT entries whose keys are not among the changed keys are pruned and removed from
        /// the QAT.
        /// </summary>
        private void UpdateQAT()
        {
            var qatLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
            foreach (var ribbonActionKey in ribbonCustomizationControlQAT.QATActionsChanged.Keys)
            {
                var qatLocation = ribbonCustomizationControlQAT.QATActionsChanged[ribbonActionKey];
                if (qatLocation.CustomizationType != null && qatLocation.CustomizationType == CustomizationType.New)
                {
                    qatLocationsSettings.UpdateSetting(ribbonActionKey, qatLocation);
                    // The item made visible is looked up on the main ribbon by the same key, not
                    // on ribbonQAT.
                    if (ribbon[ribbonActionKey] != null)
                    {
                        ribbon[ribbonActionKey].SetVisibility(true);
                    }

                    continue;
                }

                qatLocationsSettings.UpdateSetting(ribbonActionKey, qatLocation);
                if (qatLocationsSettings.ContainsSetting(ribbonActionKey) && ribbonQAT[ribbonActionKey] != null)
                {
                    ribbonQAT[ribbonActionKey].SetVisibility(false);
                }
            }

            RemoveUnUsedRibbonGroupsActions(ribbonCustomizationControlQAT.QATActionsChanged.Keys.ToList(), null, qatLocationsSettings);
        }

        /// <summary>
        /// Applies ribbon changes in order: actions, then groups, then tabs. Each step prunes its
        /// own settings groups against the control's changed keys.
        /// </summary>
        private void UpdateRibbon()
        {
            UpdateRibbonActions();
            UpdateRibbonGroups();
            UpdateRibbonTabs();
        }

        /// <summary>
        /// Persists tab changes into two groups: descriptors (Id and display Name) under
        /// Ribbon.Tabs.New and locations under Ribbon.Tabs.Locations. New tabs get both entries and
        /// are made visible. StudioDefault tabs reuse an existing descriptor, adding one only when
        /// it is missing, update the location and are hidden. Entries with a null or any other type
        /// are skipped in the loop, but the final prune removes any descriptor or location whose
        /// key is not among the changed keys.
        /// </summary>
        private void UpdateRibbonTabs()
        {
            var tabDescriptorsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsDescriptorsSettingsGroup>("Ribbon.Tabs.New");
            var tabLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations");

            foreach (var ribbonTabKey in ribbonCustomizationControl.RibbonTabsChanged.Keys)
            {
                var tabLocation = ribbonCustomizationControl.RibbonTabsChanged[ribbonTabKey];
                if (tabLocation.CustomizationType != null && tabLocation.CustomizationType == CustomizationType.New)
                {
                    // The display Name falls back to the key when InstanceName is null, empty or
                    // whitespace. A tab keyed TabX with InstanceName " " is saved with Name TabX.
                    tabDescriptorsSettings.UpdateSetting(ribbonTabKey, new RibbonCustomizationTabSettings
                    {
                        Id = ribbonTabKey,
                        Name = string.IsNullOrWhiteSpace(tabLocation.InstanceName) ? ribbonTabKey : tabLocation.InstanceName
                    });
                    tabLocationsSettings.UpdateSetting(ribbonTabKey, tabLocation);
                    if (ribbon[ribbonTabKey] != null)
                    {
                        ribbon[ribbonTabKey].SetVisibility(true);
                    }
                }
                else if (tabLocation.CustomizationType != null && tabLocation.CustomizationType == CustomizationType.StudioDefault)
                {
                    // An existing descriptor is kept as is, so a name saved earlier is not
                    // rewritten; only the location is updated.
                    if (tabDescriptorsSettings.ContainsSetting(ribbonTabKey))
                    {
                        tabLocationsSettings.UpdateSetting(ribbonTabKey, tabLocation);
                    }
                    else
                    {
                        tabDescriptorsSettings.UpdateSetting(ribbonTabKey, new RibbonCustomizationTabSettings
                        {
                            Id = ribbonTabKey,
                            Name = string.IsNullOrWhiteSpace(tabLocation.InstanceName) ? ribbonTabKey : tabLocation.InstanceName
                        });
                        tabLocationsSettings.UpdateSetting(ribbonTabKey, tabLocation);
                    }
                    if (ribbon[ribbonTabKey] != null)
                    {
                        ribbon[ribbonTabKey].SetVisibility(false);
                    }
                }
            }

            // Prunes both tab groups. For Ribbon.Tabs.Locations, a pruned key is also removed from
            // the ribbon.
            RemoveUnUsedRibbonGroupsActions(ribbonCustomizationControl.RibbonTabsChanged.Keys.ToList(), tabDescriptorsSettings, tabLocationsSettings);
        }

        /// <summary>
        /// Group version of the tab logic. A group key may carry several locations, and
        /// UpdateSetting is called once per location with the same key. Visibility is changed on
        /// the group inside the bar found at the location's Path, not on the ribbon itself.
        /// </summary>
        private void UpdateRibbonGroups()
        {
            var groupDescriptorsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsDescriptorsSettingsGroup>("Ribbon.Groups.New");
            var groupLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.Locations");
            foreach (var ribbonGroupKey in ribbonCustomizationControl.RibbonGroupsChanged.Keys)
            {
                foreach (var groupLocation in ribbonCustomizationControl.RibbonGroupsChanged[ribbonGroupKey])
                {
                    // A null type skips the path lookup, and neither branch below acts on such a
                    // location.
                    var parentBar = groupLocation.CustomizationType != null ? ribbon.FindChildCommandBarByPath(groupLocation.Path) : null;
                    if (groupLocation.CustomizationType != null && groupLocation.CustomizationType == CustomizationType.New)
                    {
                        groupDescriptorsSettings.UpdateSetting(ribbonGroupKey, new RibbonCustomizationGroupSettings
                        {
                            Id = ribbonGroupKey,
                            Name = string.IsNullOrWhiteSpace(groupLocation.InstanceName) ? ribbonGroupKey : groupLocation.InstanceName
                        });
                        groupLocationsSettings.UpdateSetting(ribbonGroupKey, groupLocation);
                        if (parentBar != null && parentBar[ribbonGroupKey] != null)
                        {
                            parentBar[ribbonGroupKey].SetVisibility(true);
                        }
                    }
                    else if (groupLocation.CustomizationType != null && groupLocation.CustomizationType == CustomizationType.StudioDefault)
                    {
                        if (groupDescriptorsSettings.ContainsSetting(ribbonGroupKey))
                        {
                            groupLocationsSettings.UpdateSetting(ribbonGroupKey, groupLocation);
                        }
                        else
                        {
                            groupDescriptorsSettings.UpdateSetting(ribbonGroupKey, new RibbonCustomizationGroupSettings
                            {
                                Id = ribbonGroupKey,
                                Name = string.IsNullOrWhiteSpace(groupLocation.InstanceName) ? ribbonGroupKey : groupLocation.InstanceName
                            });
                            groupLocationsSettings.UpdateSetting(ribbonGroupKey, groupLocation);
                        }
                        if (parentBar != null && parentBar[ribbonGroupKey] != null)
                        {
                            parentBar[ribbonGroupKey].SetVisibility(false);
                        }
                    }
                }
            }

            // Prunes descriptors and locations whose keys the control did not report. Pruned group
            // locations are removed only from settings, not from any bar.
            RemoveUnUsedRibbonGroupsActions(ribbonCustomizationControl.RibbonGroupsChanged.Keys.ToList(), groupDescriptorsSettings, groupLocationsSettings);
        }

        /// <summary>
        /// Action locations are stored as a list per key in Ribbon.Actions.Locations, and
        /// Ribbon.Actions.RemovedLocations is consulted for New entries. A New location listed as
        /// removed is not written but is still made visible. Otherwise, a stored entry with the
        /// same Path is updated in place and the list written back, or the location is added when
        /// none matches. Non-New locations, including null types, are updated when ContainsSetting
        /// finds them and added only when it does not, and their action is then hidden.
        /// </summary>
        private void UpdateRibbonActions()
        {
            var actionLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
            var removedActionsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.RemovedLocations");

            foreach (var ribbonActionKey in ribbonCustomizationControl.RibbonActionsChanged.Keys)
            {
                foreach (var actionLocation in ribbonCustomizationControl.RibbonActionsChanged[ribbonActionKey])
                {
                    if (actionLocation.CustomizationType != null && actionLocation.CustomizationType == CustomizationType.New)
                    {
                        var parentBar = ribbon.FindChildCommandBarByPath(actionLocation.Path);
                        if (!removedActionsSettings.ContainsSetting(ribbonActionKey, actionLocation))
                        {
                            var studioActions = actionLocationsSettings.GetSetting(ribbonActionKey);
                            if (studioActions != null)
                            {
                                // Matching is by Path only, and only the first match is changed.
                                // If two stored entries share a path, only the first is updated.
                                var actions = studioActions.Where(actionItem => actionItem.Path == actionLocation.Path);
                                if (actions.Any())
                                {
                                    var actionItem = actions.First();
                                    actionItem.CustomizationType = actionLocation.CustomizationType;
                                    actionItem.InsertAfter = actionLocation.InsertAfter;
                                    actionItem.InsertBefore = actionLocation.InsertBefore;
                                    actionItem.InstanceAvailable = actionLocation.InstanceAvailable;
                                    actionItem.InstanceName = actionLocation.InstanceName;
                                    actionLocationsSettings.UpdateSetting(ribbonActionKey, studioActions);
                                    if (parentBar != null && parentBar[ribbonActionKey] != null)
                                    {
                                        parentBar[ribbonActionKey].SetVisibility(true);
                                    }

                                    // Skips both the AddSetting call and the second visibility
                                    // call below.
                                    continue;
                                }
                            }
                            actionLocationsSettings.AddSetting(ribbonActionKey, actionLocation);
                        }
                        if (parentBar != null && parentBar[ribbonActionKey] != null)
                        {
                            parentBar[ribbonActionKey].SetVisibility(true);
                        }
                        continue;
                    }

                    // Reached for every location that is not New, whatever its type, including
                    // null.
                    ICommandBar parentBarAction = ribbon.FindChildCommandBarByPath(actionLocation.Path);
                    if (actionLocationsSettings.ContainsSetting(ribbonActionKey, actionLocation))
                    {
                        var actionLocations = actionLocationsSettings.GetSetting(ribbonActionKey);
                        if (actionLocations != null)
                        {
                            var actions = actionLocations.Where(actionItem => actionItem.Path == actionLocation.Path);
                            if (actions.Any())
                            {
                                var actionItem = actions.First();
                                actionItem.CustomizationType = actionLocation.CustomizationType;
                                actionItem.InsertAfter = actionLocation.InsertAfter;
                                actionItem.InsertBefore = actionLocation.InsertBefore;
                                actionItem.InstanceAvailable = actionLocation.InstanceAvailable;
                                actionItem.InstanceName = actionLocation.InstanceName;
                                actionLocationsSettings.UpdateSetting(ribbonActionKey, actionLocations);
                            }
                        }
                    }
                    else
                    {
                        actionLocationsSettings.AddSetting(ribbonActionKey, actionLocation);
                    }

                    if (parentBarAction != null && parentBarAction[ribbonActionKey] != null)
                    {
                        parentBarAction[ribbonActionKey].SetVisibility(false);
                    }
                }
            }
            // Only the location group is pruned here, and for actions that pruning works per
            // location rather than per key.
            RemoveUnUsedRibbonGroupsActions(ribbonCustomizationControl.RibbonActionsChanged.Keys.ToList(), null, actionLocationsSettings);
        }

        /// <summary>
        /// Drops stored entries that the current change maps no longer mention. With a descriptor
        /// group, every id not in usedRibbonItems is removed: ids {A, B, C} with used {A, C} lose
        /// B. Location groups are handled according to their Id, and passing null for either group
        /// skips that half. Ids are copied to a list first so removals do not alter the sequence
        /// being looped over.
        /// </summary>
        private void RemoveUnUsedRibbonGroupsActions(List<string> usedRibbonItems, ISettingsGroup settings = null, ISettingsGroup locationSettings = null)
        {
            if (settings != null && settings.GetSettingIds().Any())
            {
                var settingsIds = settings.GetSettingIds().ToList();
                foreach (var settingId in settingsIds)
                {
                    if (!usedRibbonItems.Contains(settingId))
                    {
                        settings.RemoveSetting(settingId);
                    }
                }
            }
            if (locationSettings != null && locationSettings.GetSettingIds().Any())
            {
                var settingsIds = locationSettings.GetSettingIds().ToList();
                foreach (var settingId in settingsIds)
                {
                    // For actions, usedRibbonItems is ignored and the test is against the
                    // control's RibbonActionsChanged map. A key with changed locations keeps only
                    // stored locations whose Path appears among them: stored paths P1 and P2 with
                    // changed P1 drop P2. A key with no changed locations loses its whole setting,
                    // and its action is removed from each stored location's bar.
                    if (locationSettings.Id == "Ribbon.Actions.Locations")
                    {
                        var existingActionLocations = (locationSettings as RibbonCustomizationActionsSettingsGroup).GetSetting(settingId);
                        foreach (var actionLocation in existingActionLocations)
                        {
                            if (ribbonCustomizationControl.RibbonActionsChanged.Any() && ribbonCustomizationControl.RibbonActionsChanged.ContainsKey(settingId)
                                && ribbonCustomizationControl.RibbonActionsChanged[settingId].Any())
                            {
                                var existingLocations = ribbonCustomizationControl.RibbonActionsChanged[settingId].Where(actionItem => actionItem.Path == actionLocation.Path);
                                if (!existingLocations.Any())
                                {
                                    (locationSettings as RibbonCustomizationActionsSettingsGroup).RemoveSetting(settingId, actionLocation);
                                }
                            }
                            else
                            {
                                locationSettings.RemoveSetting(settingId);
                                ICommandBar parentBar = ribbon.FindChildCommandBarByPath(actionLocation.Path);
                                if (parentBar != null && parentBar[settingId] != null)
                                {
                                    parentBar.Remove(settingId);
                                }
                            }
                        }
                    }
                    else if (locationSettings.Id == "Ribbon.Groups.Locations" || locationSettings.Id == "Ribbon.Tabs.Locations"
                        || locationSettings.Id == "Ribbon.QAT.Locations")
                    {
                        // Groups, tabs and QAT use plain key membership. A group key that is not
                        // in the list only loses its setting, while tab and QAT keys are first
                        // removed from the ribbon or the QAT. Location groups with any other Id
                        // are left unchanged.
                        if (!usedRibbonItems.Contains(settingId))
                        {
                            if (locationSettings.Id == "Ribbon.Tabs.Locations" && ribbon[settingId] != null)
                            {
                                ribbon.Remove(settingId);
                            }
                            if (locationSettings.Id == "Ribbon.QAT.Locations" && ribbonQAT[settingId] != null)
                            {
                                ribbonQAT.Remove(settingId);
                            }
                            locationSettings.RemoveSetting(settingId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Custom items marked New in the change maps are removed from the live ribbon and QAT
        /// before the user settings are saved. Extensions are then re-added for every view, and
        /// Update(true) refreshes the window's command bars. Called after the update pass on OK and
        /// by both reset handlers.
        /// </summary>
        private void RefreshCommandBars()
        {
            RefreshCustomRibbonActions();
            RefreshCustomRibbonGroups();
            RefreshCustomRibbonTabs();
            RefreshCustomQATRibbonActions();

            GlobalServices.UserSettingsService.SaveBaseAndUserSettings();
            CommandBarExtensionRegistry.AddCommandBarExtensionsForAllViews(studioWindow);
            studioWindow.CommandBars.Update(true);
        }

        /// <summary>
        /// Ribbon reset. Removes from the ribbon every tab with a stored descriptor, and every
        /// group and action location in the control's change maps that has a type set. It then
        /// resets the eight tab, group and action settings groups, including the removed-location
        /// ones, refreshes the bars and closes. The tab loop runs before Reset because it needs the
        /// descriptor ids. DialogResult is not set to OK here, so FormClosing does not save again.
        /// </summary>
        private void RibbonCustomizationControlOnResetCustomizations(object sender, System.EventArgs eventArgs)
        {
            var tabsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsDescriptorsSettingsGroup>("Ribbon.Tabs.New");
            var tabsLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations");
            var tabsRemovedLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.RemovedLocations");

            var groupsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsDescriptorsSettingsGroup>("Ribbon.Groups.New");
            var groupsLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.Locations");
            var groupsRemovedLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.RemovedLocations");

            var actionsLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
            var actionsRemovedLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.RemovedLocations");

            //remove the tabs
            foreach (var ribbonTabSetting in tabsSettings.GetSettingIds())
            {
                if (ribbon[ribbonTabSetting] != null)
                {
                    ribbon.Remove(ribbonTabSetting);
                }
            }

            //remove the groups
            foreach (var ribbonGroupKey in ribbonCustomizationControl.RibbonGroupsChanged.Keys)
            {
                foreach (var groupLocation in ribbonCustomizationControl.RibbonGroupsChanged[ribbonGroupKey])
                {
                    if (groupLocation.CustomizationType != null)
                    {
                        var parentBar = ribbon.FindChildCommandBarByPath(groupLocation.Path);
                        if (parentBar != null && parentBar[ribbonGroupKey] != null)
                        {
                            parentBar.Remove(ribbonGroupKey);
                        }
                    }
                }
            }

            //remove the actions
            foreach (var ribbonActionKey in ribbonCustomizationControl.RibbonActionsChanged.Keys)
            {
                foreach (var actionLocation in ribbonCustomizationControl.RibbonActionsChanged[ribbonActionKey])
                {
                    if (actionLocation.CustomizationType != null)
                    {
                        var parentBar = ribbon.FindChildCommandBarByPath(actionLocation.Path);
                        if (parentBar != null && parentBar[ribbonActionKey] != null)
                        {
                            parentBar.Remove(ribbonActionKey);
                        }
                    }
                }
            }

            tabsSettings.Reset();
            tabsLocationsSettings.Reset();
            tabsRemovedLocationsSettings.Reset();

            groupsSettings.Reset();
            groupsLocationsSettings.Reset();
            groupsRemovedLocationsSettings.Reset();

            actionsLocationsSettings.Reset();
            actionsRemovedLocationsSettings.Reset();

            RefreshCommandBars();
            Close();
        }

        /// <summary>
        /// QAT reset. Removes from the QAT every key listed in either the QAT locations group or
        /// the removed-locations group, resets both groups, refreshes the bars and closes. The
        /// ribbon settings groups are not reset.
        /// </summary>
        private void RibbonCustomizationControlQatOnResetCustomizations(object sender, System.EventArgs e)
        {
            var qatLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
            var qatRemovedLocationsSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.RemovedLocations");

            //remove the new actions
            foreach (var ribbonActionKey in qatLocationsSettings.GetSettingIds())
            {
                if (ribbonQAT[ribbonActionKey] != null)
                {
                    ribbonQAT.Remove(ribbonActionKey);
                }
            }

            foreach (var ribbonActionKey in qatRemovedLocationsSettings.GetSettingIds())
            {
                if (ribbonQAT[ribbonActionKey] != null)
                {
                    ribbonQAT.Remove(ribbonActionKey);
                }
            }

            qatLocationsSettings.Reset();
            qatRemovedLocationsSettings.Reset();

            RefreshCommandBars();
            Close();
        }

        /// <summary>
        /// Releases the component container, and with it imageListActions, on explicit disposal
        /// before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a two-row table with the tab control above the button panel, and each
        /// tab page hosting one RibbonCustomizationControl. Sizes, positions and texts come from
        /// the form's resources. btnOK and btnCancel carry DialogResult OK and Cancel and act as
        /// the form's accept and cancel buttons, which is the result FormClosing checks. The Load
        /// and FormClosing handlers are wired here. Both controls get IsQATCustomization false; the
        /// constructor later sets the QAT one to true.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(CustomizeRibbonDialog));
            tableLayoutPanelMain = new TableLayoutPanel();
            tabControlMain = new TabControl();
            tabPageCustomizeRibbon = new TabPage();
            ribbonCustomizationControl = new RibbonCustomizationControl();
            tabPageQAT = new TabPage();
            ribbonCustomizationControlQAT = new RibbonCustomizationControl();
            panelButtons = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            imageListActions = new ImageList(components);
            tableLayoutPanelMain.SuspendLayout();
            tabControlMain.SuspendLayout();
            tabPageCustomizeRibbon.SuspendLayout();
            tabPageQAT.SuspendLayout();
            panelButtons.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(tableLayoutPanelMain, "tableLayoutPanelMain");
            tableLayoutPanelMain.Controls.Add(tabControlMain, 0, 0);
            tableLayoutPanelMain.Controls.Add(panelButtons, 0, 1);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";

            tabControlMain.Controls.Add(tabPageCustomizeRibbon);
            tabControlMain.Controls.Add(tabPageQAT);
            resources.ApplyResources(tabControlMain, "tabControlMain");
            tabControlMain.Name = "tabControlMain";
            tabControlMain.SelectedIndex = 0;

            tabPageCustomizeRibbon.Controls.Add(ribbonCustomizationControl);
            resources.ApplyResources(tabPageCustomizeRibbon, "tabPageCustomizeRibbon");
            tabPageCustomizeRibbon.Name = "tabPageCustomizeRibbon";
            tabPageCustomizeRibbon.UseVisualStyleBackColor = true;

            resources.ApplyResources(ribbonCustomizationControl, "ribbonCustomizationControl");
            ribbonCustomizationControl.IsQATCustomization = false;
            ribbonCustomizationControl.Name = "ribbonCustomizationControl";

            tabPageQAT.Controls.Add(ribbonCustomizationControlQAT);
            resources.ApplyResources(tabPageQAT, "tabPageQAT");
            tabPageQAT.Name = "tabPageQAT";
            tabPageQAT.UseVisualStyleBackColor = true;

            resources.ApplyResources(ribbonCustomizationControlQAT, "ribbonCustomizationControlQAT");
            ribbonCustomizationControlQAT.IsQATCustomization = false;
            ribbonCustomizationControlQAT.Name = "ribbonCustomizationControlQAT";

            panelButtons.Controls.Add(btnOK);
            panelButtons.Controls.Add(btnCancel);
            resources.ApplyResources(panelButtons, "panelButtons");
            panelButtons.Name = "panelButtons";

            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;

            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;

            imageListActions.ImageStream = (ImageListStreamer)resources.GetObject("imageListActions.ImageStream");
            imageListActions.TransparentColor = System.Drawing.Color.Transparent;
            imageListActions.Images.SetKeyName(0, "checkbox_unchecked.ico");
            imageListActions.Images.SetKeyName(1, "checkbox.ico");

            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(tableLayoutPanelMain);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomizeRibbonDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosing += CustomizeRibbonDialog_FormClosing;
            Load += CustomizeRibbonDialog_Load;
            tableLayoutPanelMain.ResumeLayout(false);
            tabControlMain.ResumeLayout(false);
            tabPageCustomizeRibbon.ResumeLayout(false);
            tabPageCustomizeRibbon.PerformLayout();
            tabPageQAT.ResumeLayout(false);
            tabPageQAT.PerformLayout();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
