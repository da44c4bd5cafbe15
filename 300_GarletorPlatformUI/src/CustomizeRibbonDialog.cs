/*
 * Hosts two customization editors, one for the ribbon and one for the quick access toolbar, and
 * turns the changes they collect into stored user settings and live ribbon changes. Each editor
 * exposes dictionaries of changed tabs, groups and actions (or toolbar actions), keyed by item id.
 * When the dialog closes with OK, ribbon changes are written first, then toolbar changes, then
 * RefreshCommandBars runs. RefreshCommandBars removes custom items marked as added, saves
 * settings, re-adds command bar extensions for all views and updates the command bars. A reset
 * from either editor clears its settings groups, refreshes and closes the dialog. All stored state
 * lives in settings groups fetched by string id, such as "Ribbon.Tabs.Locations".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Ribbon_Customization;
using Garletor.Platform.Interfaces.CommandBars;
using RibbonGroupLocation = Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute;
using RibbonTabLocation = Garletor.Desktop.Platform.CommandBars.Extensions.RibbonTabLocationAttribute;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Also implements IWinFormsDialog so callers can show and size the dialog through that
    /// interface rather than through Form directly.
    /// </summary>
    public class CustomizeRibbonDialog : Form, IWinFormsDialog
    {
		/// <summary>
		/// Both ribbon references are read once from the studio window's command bars in the
		/// constructor. Every live show, hide and remove call below goes through them.
		/// </summary>
		private readonly IRibbon _ribbon;
        private readonly IRibbonQuickAccessToolbar _ribbonQAT;
        private readonly IStudioWindow _studioWindow;
        private readonly ICommandBarRegistry _commandBarRegistry;
	    private readonly IUserSettingsService _userSettingsService;
		
	    /// <summary>
	    /// Both members map the dialog interface onto the Form itself: visibility comes from
	    /// Control.Visible and the native window is the form.
	    /// </summary>
	    public bool IsVisible => Visible;

        public IWin32Window NativeWindow => this;

		/// <summary>
		/// The origin only decides which tab is selected first; ActionOrigin.QATLocation opens on
		/// the toolbar page.
		/// </summary>
		public CustomizeRibbonDialog(IStudioWindow window, ActionOrigin origin, ICommandBarRegistry commandBarRegistry, IUserSettingsService userSettingsService)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it reads the sizes of controls created
            // there.
            ResizeTabControl();

            _studioWindow = window;
            _commandBarRegistry = commandBarRegistry;
		    _userSettingsService = userSettingsService;
            _ribbon = window.CommandBars.Ribbon;
            _ribbonQAT = window.CommandBars.RibbonQuickAccessToolbar;

            // These flags are set after InitializeComponent, so they override the designer values.
            // The designer sets false on both controls, and only this line makes the second
            // control a toolbar editor.
            ribbonCustomizationControl.IsQATCustomization = false;
            // Each editor's reset event is wired to its own handler. The ribbon reset clears tab,
            // group and action settings, while the toolbar reset clears only the two toolbar
            // groups.
            ribbonCustomizationControl.ResetCustomizations += RibbonCustomizationControlOnResetCustomizations;
            ribbonCustomizationControlQAT.IsQATCustomization = true;
            ribbonCustomizationControlQAT.ResetCustomizations += RibbonCustomizationControlQatOnResetCustomizations;

            if (origin == ActionOrigin.QATLocation)
            {
                tabControlMain.SelectedTab = tabPageQAT;
            }
        }

        /// <summary>
        /// The studio window is handed to the editors on Load rather than in the constructor. In
        /// the designer there is no real window, so the DesignMode check leaves the editors
        /// untouched.
        /// </summary>
        private void CustomizeRibbonDialog_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            ribbonCustomizationControl.StudioWindow = _studioWindow;
            ribbonCustomizationControlQAT.StudioWindow = _studioWindow;
        }

        /// <summary>
        /// Grows the tab control so the ribbon editor fits with a 20 pixel margin; it never shrinks
        /// it, and each dimension is checked on its own. Example: a tab control of 600x400 and an
        /// editor of 650x380 give 670x400. The width grows and the height stays because 400 is not
        /// less than 380.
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

        /// <summary>
        /// Only an OK result applies anything, so Cancel or the close box leaves settings and the
        /// ribbon as they were. UpdateRibbon and UpdateQAT write the settings before
        /// RefreshCommandBars saves them and rebuilds the command bars, so the refresh sees the new
        /// state.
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
	    /// Removes a changed tab from the live ribbon only when it is a custom item marked as added
	    /// and the ribbon currently holds it. Built-in tabs and removed tabs are left alone. This
	    /// runs inside RefreshCommandBars before extensions are added again for all views.
	    /// </summary>
	    private void RefreshCustomRibbonTabs()
		{
            foreach (string ribbonTabId in ribbonCustomizationControl.RibbonTabsChanged.Keys)
			{
                RibbonTabLocation ribbonTab = ribbonCustomizationControl.RibbonTabsChanged[ribbonTabId];
				if (ribbonTab.CustomizationType != null && ribbonTab.CustomizationType == CustomizationType.Add &&
					ribbonTab.IsCustomItem.Value)
				{
					ICommandBarItem currentRibbonTab = _ribbon[ribbonTabId];

					if (currentRibbonTab != null)
					{
						_ribbon.Remove(ribbonTabId);
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as the tab pass but per location: each added custom group is removed from
		/// the tab found by its path. Locations with a blank path are skipped, so no path lookup is
		/// made for them.
		/// </summary>
		private void RefreshCustomRibbonGroups()
		{
		    foreach (string ribbonGroupId in ribbonCustomizationControl.RibbonGroupsChanged.Keys)
		    {
		        foreach (
		            RibbonGroupLocation ribbonGroup in ribbonCustomizationControl.RibbonGroupsChanged[ribbonGroupId])
		        {
		            if (ribbonGroup.CustomizationType != null &&
		                ribbonGroup.CustomizationType == CustomizationType.Add)
		            {
		                if (ribbonGroup.IsCustomItem.Value && !string.IsNullOrWhiteSpace(ribbonGroup.Path))
		                {
		                    ICommandBar parentRibbonTab = _ribbon.FindChildCommandBarByPath(ribbonGroup.Path);

		                    if (parentRibbonTab != null && parentRibbonTab[ribbonGroupId] != null)
		                    {
		                        parentRibbonTab.Remove(ribbonGroupId);
		                    }
		                }
		            }
		        }
		    }
		}

		/// <summary>
		/// Removes added custom actions from the group found at each location's path. Unlike the
		/// group pass, the path is not checked for blank before the lookup.
		/// </summary>
		private void RefreshCustomRibbonActions()
		{
		    foreach (string actionRibbonId in ribbonCustomizationControl.RibbonActionsChanged.Keys)
		    {
		        foreach (RibbonGroupLocation actionLocation in ribbonCustomizationControl.RibbonActionsChanged[actionRibbonId])
		        {
		            if (actionLocation.CustomizationType != null &&
		                actionLocation.CustomizationType == CustomizationType.Add)
		            {
		                if (actionLocation.IsCustomItem.Value)
		                {
		                    ICommandBar parentRibbonGroup = _ribbon.FindChildCommandBarByPath(actionLocation.Path);

		                    if (parentRibbonGroup != null && parentRibbonGroup[actionRibbonId] != null)
		                    {
		                        parentRibbonGroup.Remove(actionRibbonId);
		                    }
		                }
		            }
		        }
		    }
		}

	    /// <summary>
	    /// Toolbar counterpart of the ribbon refresh passes. Each toolbar change has a single
	    /// location, so there is no inner loop, and the toolbar item is removed directly by id.
	    /// </summary>
	    private void RefreshCustomQATRibbonActions()
	    {
	        foreach (string actionRibbonId in ribbonCustomizationControlQAT.QATActionsChanged.Keys)
	        {
                RibbonQuickAccessToolbarLocationAttribute qatLocation = ribbonCustomizationControlQAT.QATActionsChanged[actionRibbonId];

                if (qatLocation.CustomizationType != null &&
                    qatLocation.CustomizationType == CustomizationType.Add)
	            {
	                if (qatLocation.IsCustomItem.Value && _ribbonQAT[actionRibbonId] != null)
	                {
	                    _ribbonQAT.Remove(actionRibbonId);
	                }
	            }
	        }
	    }

        /// <summary>
        /// Every changed toolbar action is written to "Ribbon.QAT.Locations", whether it was added
        /// or not. An added action is then shown. Any other change hides the item, but only if the
        /// settings group still holds that id after the write. The final prune drops every stored
        /// toolbar id not changed in this session.
        /// </summary>
        private void UpdateQAT()
        {
            var quickAccessToolbarLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
            
            foreach (string qatActionId in ribbonCustomizationControlQAT.QATActionsChanged.Keys)
            {

                RibbonQuickAccessToolbarLocationAttribute qatActionLocation = ribbonCustomizationControlQAT.QATActionsChanged[qatActionId];
                if (qatActionLocation.CustomizationType != null &&
                    qatActionLocation.CustomizationType == CustomizationType.Add)
                {
                    // The add branch and the other branch make the same UpdateSetting call; they
                    // differ only in the visibility change that follows.
                    quickAccessToolbarLocationSettings.UpdateSetting(qatActionId, qatActionLocation);

                    ICommandBarItem currentCommandBarItem = _ribbonQAT[qatActionId];
                    if (currentCommandBarItem != null)
                    {
                        currentCommandBarItem.SetVisibility(true);
                    }
                }
                else
                {
                    quickAccessToolbarLocationSettings.UpdateSetting(qatActionId, qatActionLocation);

                    if (quickAccessToolbarLocationSettings.ContainsSetting(qatActionId))
                    {
                        ICommandBarItem currentCommandBarItem = _ribbonQAT[qatActionId];
                        if (currentCommandBarItem != null)
                        {
                            currentCommandBarItem.SetVisibility(false);
                        }
                    }
                }
                
            }

            // Passes the changed keys as the used set and the toolbar group as locationSettings,
            // so the "Ribbon.QAT.Locations" branch of the prune runs. Example: stored ids {A, B}
            // with only A changed removes B from the toolbar and from settings.
            RemoveUnUsedRibbonGroupsActions(ribbonCustomizationControlQAT.QATActionsChanged.Keys, locationSettings: quickAccessToolbarLocationSettings);
        }

		/// <summary>
		/// The order matters. The first three passes write location and descriptor settings and set
		/// visibility. UpdateSettings then revisits the same changes with custom versus built-in
		/// rules and can undo entries written earlier, for example by dropping the location entry
		/// of a built-in tab that was added back.
		/// </summary>
		private void UpdateRibbon()
		{
			UpdateRibbonActions();
			UpdateRibbonGroups();
			UpdateRibbonTabs();
			UpdateSettings();
		}

		/// <summary>
		/// Uses two groups. "Ribbon.Tabs.New" holds a descriptor of id and display name, and
		/// "Ribbon.Tabs.Locations" holds the location attribute. An added tab gets both entries and
		/// is shown. A removed tab always ends with a location entry, and gets a descriptor only if
		/// it had none, and is then hidden. A tab with no customization type is skipped.
		/// </summary>
		private void UpdateRibbonTabs()
		{
            var ribbonTabLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations");
			var newRibbonTabLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsDescriptorsSettingsGroup>("Ribbon.Tabs.New");

			foreach (string ribbonTabId in ribbonCustomizationControl.RibbonTabsChanged.Keys)
		    {
                RibbonTabLocation changedRibbonTab = ribbonCustomizationControl.RibbonTabsChanged[ribbonTabId];
                if (changedRibbonTab.CustomizationType != null &&
                    changedRibbonTab.CustomizationType == CustomizationType.Add)
		        {
		            // A blank or whitespace InstanceName falls back to the id. Example: id "tabX"
		            // with InstanceName "  " stores Name "tabX".
		            newRibbonTabLocationSettings.UpdateSetting(ribbonTabId, new RibbonCustomizationTabSettings { Id = ribbonTabId, Name = string.IsNullOrWhiteSpace(changedRibbonTab.InstanceName)? ribbonTabId: changedRibbonTab.InstanceName});
		            ribbonTabLocationSettings.UpdateSetting(ribbonTabId, changedRibbonTab);

		            ICommandBarItem currentRibbonTab = _ribbon[ribbonTabId];
		            if (currentRibbonTab != null)
		            {
		                currentRibbonTab.SetVisibility(true);
		            }
		        }
		        else if (changedRibbonTab.CustomizationType != null &&
		                 changedRibbonTab.CustomizationType == CustomizationType.Remove)
		        {
		            // When a descriptor already exists, it is kept as is, so its stored name is
		            // not overwritten by the removed tab's InstanceName.
		            if (newRibbonTabLocationSettings.ContainsSetting(ribbonTabId))
		            {
		                ribbonTabLocationSettings.UpdateSetting(ribbonTabId, changedRibbonTab);
		            }
		            else
		            {
		                newRibbonTabLocationSettings.UpdateSetting(ribbonTabId, new RibbonCustomizationTabSettings { Id = ribbonTabId, Name = string.IsNullOrWhiteSpace(changedRibbonTab.InstanceName) ? ribbonTabId : changedRibbonTab.InstanceName });
		                ribbonTabLocationSettings.UpdateSetting(ribbonTabId, changedRibbonTab);
		            }

		            ICommandBarItem removedRibbonTab = _ribbon[ribbonTabId];
		            if (removedRibbonTab != null)
		            {
		                removedRibbonTab.SetVisibility(false);
		            }
		        }
		    }
		}

		/// <summary>
		/// Mirrors UpdateRibbonTabs for groups, but each group id maps to a list of locations. The
		/// parent tab is looked up by each location's path, and visibility is set on the group
		/// inside that tab. A group whose parent tab is not found still has its settings written.
		/// </summary>
		private void UpdateRibbonGroups()
		{
            var newGroupLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsDescriptorsSettingsGroup>("Ribbon.Groups.New");			
            var groupLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.Locations");

		    foreach (string ribbonGroupId in ribbonCustomizationControl.RibbonGroupsChanged.Keys)
		    {
		        foreach (RibbonGroupLocation ribbonGroup in ribbonCustomizationControl.RibbonGroupsChanged[ribbonGroupId])
		        {
		            ICommandBar parentRibbonTab = _ribbon.FindChildCommandBarByPath(ribbonGroup.Path);
		            if (ribbonGroup.CustomizationType != null &&
                        ribbonGroup.CustomizationType == CustomizationType.Add)
		            {
		                // The name falls back to the group id when InstanceName is blank, the same
		                // rule as for tabs.
		                newGroupLocationSettings.UpdateSetting(ribbonGroupId, new RibbonCustomizationGroupSettings { Id = ribbonGroupId, Name = string.IsNullOrWhiteSpace(ribbonGroup.InstanceName) ? ribbonGroupId : ribbonGroup.InstanceName });
		                groupLocationSettings.UpdateSetting(ribbonGroupId, ribbonGroup);

		                if (parentRibbonTab != null && parentRibbonTab[ribbonGroupId] != null)
		                {
		                    parentRibbonTab[ribbonGroupId].SetVisibility(true);
		                }
		            }
		            else if (ribbonGroup.CustomizationType != null &&
		                     ribbonGroup.CustomizationType == CustomizationType.Remove)
		            {
		                if (newGroupLocationSettings.ContainsSetting(ribbonGroupId))
		                {
		                    groupLocationSettings.UpdateSetting(ribbonGroupId, ribbonGroup);
		                }
		                else
		                {
		                    newGroupLocationSettings.UpdateSetting(ribbonGroupId, new RibbonCustomizationGroupSettings { Id = ribbonGroupId, Name = string.IsNullOrWhiteSpace(ribbonGroup.InstanceName) ? ribbonGroupId : ribbonGroup.InstanceName });
		                    groupLocationSettings.UpdateSetting(ribbonGroupId, ribbonGroup);
		                }

		                if (parentRibbonTab !=null &&  parentRibbonTab[ribbonGroupId] != null)
		                {
		                    parentRibbonTab[ribbonGroupId].SetVisibility(false);
		                }
		            }
		        }
		    }
		}

		/// <summary>
		/// Runs after the three live passes. It re-reads the same settings groups and applies the
		/// custom versus built-in rules in order: actions, then groups, then tabs. Tabs need no
		/// location list, because UpdateTabSettings reads the changed tab from the editor itself.
		/// </summary>
		private void UpdateSettings()
		{
            var tabLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations");
            var newTabLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsDescriptorsSettingsGroup>("Ribbon.Tabs.New");
			var groupLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.Locations");
			var actionLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
		    foreach (string ribbonActionId in ribbonCustomizationControl.RibbonActionsChanged.Keys)
		    {
		        List<RibbonGroupLocation> actionLocations = ribbonCustomizationControl.RibbonActionsChanged[ribbonActionId];
                UpdateActionSettings(ribbonActionId, actionLocationSettings, actionLocations);
		    }

		    foreach (string ribbonGroupId in ribbonCustomizationControl.RibbonGroupsChanged.Keys)
		    {
		        List<RibbonGroupLocation> targetGroupLocations = ribbonCustomizationControl.RibbonGroupsChanged[ribbonGroupId];
                UpdateGroupSettings(ribbonGroupId, groupLocationSettings, targetGroupLocations);
		    }

		    foreach (string ribbonTabId in ribbonCustomizationControl.RibbonTabsChanged.Keys)
		    {
		        UpdateTabSettings(ribbonTabId, tabLocationSettings, newTabLocationSettings);
		    }
		}

        /// <summary>
        /// Decision table per location. A custom Add stores the location, adding it when absent and
        /// otherwise replacing the whole list for the id. A custom Remove deletes the stored
        /// location. A built-in Add deletes any stored location, so the action is back at its
        /// default. A built-in Remove stores the location if absent. A location whose IsCustomItem
        /// is null is treated as built-in.
        /// </summary>
        private void UpdateActionSettings(string actionId, RibbonCustomizationActionsSettingsGroup actionLocationSettings, List<RibbonGroupLocation> actionLocations)
		{
		    foreach (RibbonGroupLocation actionLocation in actionLocations)
		    {
		        if (actionLocation.IsCustomItem != null && actionLocation.IsCustomItem == true)
		        {
		            if (actionLocation.CustomizationType != null && actionLocation.CustomizationType == CustomizationType.Add)
		            {
		                // ContainsSetting here takes both the id and the location, so the check is
		                // per location and not per id.
		                if (!actionLocationSettings.ContainsSetting(actionId, actionLocation))
		                    actionLocationSettings.AddSetting(actionId, actionLocation);
		                else
		                    actionLocationSettings.UpdateSetting(actionId, actionLocations);
		            }
		            else if (actionLocation.CustomizationType != null && actionLocation.CustomizationType == CustomizationType.Remove)
		            {
		                if (actionLocationSettings.ContainsSetting(actionId, actionLocation))
		                    actionLocationSettings.RemoveSetting(actionId, actionLocation);
		            }
		        }
		        else if (actionLocation.CustomizationType != null && actionLocation.CustomizationType == CustomizationType.Add)
		        {
		            if (actionLocationSettings.ContainsSetting(actionId, actionLocation))
		            {
		                actionLocationSettings.RemoveSetting(actionId, actionLocation);
		            }
		        } 
		        else if (actionLocation.CustomizationType != null && actionLocation.CustomizationType == CustomizationType.Remove)
		        {
		            if (!actionLocationSettings.ContainsSetting(actionId, actionLocation))
		                actionLocationSettings.AddSetting(actionId, actionLocation);
		        }
		    }
		}

        /// <summary>
        /// Same table as for actions, but group settings are keyed only by group id. A custom
        /// Remove or a built-in Add drops the whole entry, and a built-in Remove stores this
        /// location only when the id has no entry yet. A custom Add overwrites the entry, so with
        /// several locations the last one in the list is the one kept.
        /// </summary>
        private void UpdateGroupSettings(string groupId, RibbonCustomizationGroupsSettingsGroup groupLocationsSettings, List<RibbonGroupLocation> groupLocations)
		{
		    foreach (RibbonGroupLocation groupLocation in groupLocations)
		    {
                if (groupLocation.IsCustomItem != null && groupLocation.IsCustomItem == true)
		        {
                    if (groupLocation.CustomizationType != null && groupLocation.CustomizationType == CustomizationType.Add)
                    {
                        groupLocationsSettings.UpdateSetting(groupId, groupLocation);
                    }
                    else if (groupLocation.CustomizationType != null && groupLocation.CustomizationType == CustomizationType.Remove)
                    {
                        groupLocationsSettings.RemoveSetting(groupId);
                    }
		        }
				else if (groupLocation.CustomizationType != null && groupLocation.CustomizationType == CustomizationType.Add)
				{
					if (groupLocationsSettings.ContainsSetting(groupId))
						groupLocationsSettings.RemoveSetting(groupId);
				}
				else if (groupLocation.CustomizationType != null && groupLocation.CustomizationType == CustomizationType.Remove)
				{
					if (!groupLocationsSettings.ContainsSetting(groupId))
						groupLocationsSettings.UpdateSetting(groupId, groupLocation);
				}
		    }
		}

        /// <summary>
        /// Custom tabs are tracked by their descriptor in "Ribbon.Tabs.New", which is added or
        /// dropped here. Built-in tabs are tracked by a location entry. Adding a built-in tab back
        /// deletes its entry, and removing one stores it. This undoes the location entry that
        /// UpdateRibbonTabs wrote for built-in tabs that were added.
        /// </summary>
        private void UpdateTabSettings(string tabId, RibbonCustomizationTabsSettingsGroup tabLocationSettings, RibbonCustomizationTabsDescriptorsSettingsGroup newtabLocationSettings)
		{
            RibbonTabLocation tabLocation = ribbonCustomizationControl.RibbonTabsChanged[tabId];

		    if (tabLocation.IsCustomItem != null && tabLocation.IsCustomItem == true)
		    {
		        if (tabLocation.CustomizationType != null && tabLocation.CustomizationType == CustomizationType.Add)
                {
                    RibbonCustomizationTabSettings newTabLocation = new RibbonCustomizationTabSettings { Id = tabId, Name = string.IsNullOrWhiteSpace(tabLocation.InstanceName) ? tabId : tabLocation.InstanceName };
                    newtabLocationSettings.UpdateSetting(tabId, newTabLocation);
                }
                else if (tabLocation.CustomizationType != null && tabLocation.CustomizationType == CustomizationType.Remove)
                {
		            if (newtabLocationSettings.ContainsSetting(tabId))
		                newtabLocationSettings.RemoveSetting(tabId);
                }
		    }
            else if (tabLocation.CustomizationType != null && tabLocation.CustomizationType == CustomizationType.Add)
            {
                if (tabLocationSettings.ContainsSetting(tabId))
                    tabLocationSettings.RemoveSetting(tabId);
            }
            else if (tabLocation.CustomizationType != null && tabLocation.CustomizationType == CustomizationType.Remove)
            {
                tabLocationSettings.UpdateSetting(tabId, tabLocation);
            }
		}

        /// <summary>
        /// Added locations are skipped in settings when "Ribbon.Actions.RemovedLocations" holds
        /// them, but are still shown. Otherwise an entry with the same path is updated in place, or
        /// a new location is appended. Any other change, whether Remove or a null type, updates or
        /// appends in the same way and then hides the action. The comment there notes that this
        /// hides predefined actions rather than removing them.
        /// </summary>
        private void UpdateRibbonActions()
        {
            var actionLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
            var actionRemovedLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.RemovedLocations");

            foreach (string actionRibbonId in ribbonCustomizationControl.RibbonActionsChanged.Keys)
            {
                List<RibbonGroupLocation> ribbonActions = ribbonCustomizationControl.RibbonActionsChanged[actionRibbonId];

                foreach (RibbonGroupLocation actionLocation in ribbonActions)
                {
                    if (actionLocation.CustomizationType != null && actionLocation.CustomizationType == CustomizationType.Add)
                    {
                        ICommandBar parentRibbonGroup = _ribbon.FindChildCommandBarByPath(actionLocation.Path);

                        if (!actionRemovedLocationSettings.ContainsSetting(actionRibbonId, actionLocation))
                        {
                            var currentActionsInLocation = actionLocationSettings.GetSetting(actionRibbonId);
                            if (currentActionsInLocation != null)
                            {
                                // Only the first stored location with the same path is updated,
                                // because an action appears at most once per group path. The `as`
                                // cast does not match the Where result, so ToArray runs and the
                                // filter is evaluated once for both Any and First.
                                var currentlyReorderedActionsInLocations = currentActionsInLocation.Where(actionItem => actionItem.Path == actionLocation.Path);
                                var ribbonGroupLocations = currentlyReorderedActionsInLocations as RibbonGroupLocation[] ?? currentlyReorderedActionsInLocations.ToArray();
                                if (ribbonGroupLocations.Any())
                                {
                                    RibbonGroupLocation existingActionLocation = ribbonGroupLocations.First();
                                    // Copying fields onto the stored object changes it in the list
                                    // returned by GetSetting, and that same list is written back
                                    // on the next line. Path is not copied because the match
                                    // already guarantees it is equal.
                                    existingActionLocation.CustomizationType = actionLocation.CustomizationType;
                                    existingActionLocation.InsertAfter = actionLocation.InsertAfter;
                                    existingActionLocation.InsertBefore = actionLocation.InsertBefore;
                                    existingActionLocation.InstanceAvailable = actionLocation.InstanceAvailable;
                                    existingActionLocation.InstanceName = actionLocation.InstanceName;

                                    actionLocationSettings.UpdateSetting(actionRibbonId, currentActionsInLocation);

                                    if (parentRibbonGroup != null && parentRibbonGroup[actionRibbonId] != null)
                                    {
                                        parentRibbonGroup[actionRibbonId].SetVisibility(true);
                                    }
                                    // Skips the AddSetting and the second visibility block below,
                                    // which would otherwise append a duplicate location and show
                                    // the action twice.
                                    continue;
                                }
                            }

                            // Reached when no entry exists for the id or none has this path. For
                            // example, an action moved to a new group gets a second location entry
                            // next to its old one.
                            actionLocationSettings.AddSetting(actionRibbonId, actionLocation);
                        }

                        if (parentRibbonGroup != null && parentRibbonGroup[actionRibbonId] != null)
                        {
                            parentRibbonGroup[actionRibbonId].SetVisibility(true);
                        }
                    }
                    else
                    {
                        ICommandBar parentRibbonGroup = _ribbon.FindChildCommandBarByPath(actionLocation.Path);

                        // The existence check uses id and location, but the update that follows
                        // matches on path only.
                        if (actionLocationSettings.ContainsSetting(actionRibbonId, actionLocation))
                        {
                            var currentActionsInLocation = actionLocationSettings.GetSetting(actionRibbonId);
                            if (currentActionsInLocation != null)
                            {
                                var currentlyReorderedActionsInLocations = currentActionsInLocation.Where(actionItem => actionItem.Path == actionLocation.Path);
                                var ribbonGroupLocations = currentlyReorderedActionsInLocations as RibbonGroupLocation[] ?? currentlyReorderedActionsInLocations.ToArray();
                                if (ribbonGroupLocations.Any())
                                {
                                    RibbonGroupLocation existingActionLocation = ribbonGroupLocations.First();
                                    existingActionLocation.CustomizationType = actionLocation.CustomizationType;
                                    existingActionLocation.InsertAfter = actionLocation.InsertAfter;
                                    existingActionLocation.InsertBefore = actionLocation.InsertBefore;
                                    existingActionLocation.InstanceAvailable = actionLocation.InstanceAvailable;
                                    existingActionLocation.InstanceName = actionLocation.InstanceName;

                                    actionLocationSettings.UpdateSetting(actionRibbonId, currentActionsInLocation);
                                }
                            }
                        }
                        else
                        {
                            actionLocationSettings.AddSetting(actionRibbonId, actionLocation);
                        }

                        //a predefined action is hidden instead of being removed
                        if (parentRibbonGroup != null && parentRibbonGroup[actionRibbonId] != null)
                        {
                            parentRibbonGroup[actionRibbonId].SetVisibility(false);
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Prunes settings against the set of ids changed in this session. With settings, every id
		/// not in that set is dropped. With locationSettings, the behaviour depends on the group's
		/// Id string, so these literals must match the ids used when the groups are fetched. Both
		/// parameters are optional, and a null or empty group is skipped.
		/// </summary>
		private void RemoveUnUsedRibbonGroupsActions(IEnumerable<string> usedRibbonItems, ISettingsGroup settings = null, ISettingsGroup locationSettings = null)
		{
		    if (settings != null && settings.GetSettingIds().Any())
		    {
		        var currentRibbonGroupsSettingsIds = settings.GetSettingIds().ToList();

		        foreach (string currentRibbonGroupsSettingsId in currentRibbonGroupsSettingsIds)
		        {
		            if (!usedRibbonItems.Contains(currentRibbonGroupsSettingsId))
		                settings.RemoveSetting(currentRibbonGroupsSettingsId);
		        }
		    }

		    if (locationSettings != null && locationSettings.GetSettingIds().Any())
		    {
		        var currentRibbonGroupsLocationsSettingsIds = locationSettings.GetSettingIds().ToList();

		        foreach (string currentRibbonGroupsLocationsSettingsId in currentRibbonGroupsLocationsSettingsIds)
		        {
		            // For action locations, the whole id is dropped when the editor has no
		            // non-empty change list for it, and the action is removed from the live group
		            // at the stored path. If such a list exists, only the stored locations whose
		            // path no longer appears in it are dropped.
		            if (locationSettings.Id == "Ribbon.Actions.Locations")
		            {
		                List<RibbonGroupLocation> actionLocations = (locationSettings as RibbonCustomizationActionsSettingsGroup).GetSetting(currentRibbonGroupsLocationsSettingsId);
		                foreach (RibbonGroupLocation actionLocation in actionLocations)
		                {
		                    if (ribbonCustomizationControl.RibbonActionsChanged.Any() &&
		                        ribbonCustomizationControl.RibbonActionsChanged.ContainsKey(currentRibbonGroupsLocationsSettingsId) && ribbonCustomizationControl.RibbonActionsChanged[currentRibbonGroupsLocationsSettingsId].Any())
		                    {
		                        // Example: stored paths {P1, P2} and changed paths {P1} leave P1
		                        // and delete only the P2 entry.
		                        IEnumerable<RibbonGroupLocation> actionsInLocation = ribbonCustomizationControl.RibbonActionsChanged[currentRibbonGroupsLocationsSettingsId].Where(actionItem => actionItem.Path == actionLocation.Path);
		                        if (!actionsInLocation.Any())
		                        {
		                            //delete only the appropiate entry and not the whole RibbonActionLocations element
		                            (locationSettings as RibbonCustomizationActionsSettingsGroup)?.RemoveSetting(currentRibbonGroupsLocationsSettingsId, actionLocation);
		                        }
		                    }
		                    else
		                    {
		                        locationSettings.RemoveSetting(currentRibbonGroupsLocationsSettingsId);
		                        ICommandBar parentRibbonGroup = _ribbon.FindChildCommandBarByPath(actionLocation.Path);
		                        if (parentRibbonGroup != null && parentRibbonGroup[currentRibbonGroupsLocationsSettingsId] != null)
		                        {
		                            parentRibbonGroup.Remove(currentRibbonGroupsLocationsSettingsId);
		                        }
		                    }
		                }
		            }
		            else if ((locationSettings?.Id == "Ribbon.Groups.Locations" || locationSettings?.Id == "Ribbon.Tabs.Locations" || locationSettings?.Id == "Ribbon.QAT.Locations") && !(usedRibbonItems.Contains(currentRibbonGroupsLocationsSettingsId)))
		            {
		                if (locationSettings.Id == "Ribbon.Tabs.Locations" &&
		                    _ribbon[currentRibbonGroupsLocationsSettingsId] != null)
		                {
		                    _ribbon.Remove(currentRibbonGroupsLocationsSettingsId);

		                }

		                if (locationSettings.Id == "Ribbon.QAT.Locations" &&
		                    _ribbonQAT[currentRibbonGroupsLocationsSettingsId] != null)
		                {
		                    _ribbonQAT.Remove(currentRibbonGroupsLocationsSettingsId);
		                }

                        locationSettings.RemoveSetting(currentRibbonGroupsLocationsSettingsId);
                    }
		        }
		    }
		}

		/// <summary>
		/// The order is fixed. Custom items marked as added are removed from the live ribbon and
		/// toolbar first, then base and user settings are saved, then extensions are added for all
		/// views, and finally the command bars are updated. Both reset handlers call this too,
		/// after clearing settings.
		/// </summary>
		private void RefreshCommandBars()
		{
			RefreshCustomRibbonActions();

			RefreshCustomRibbonGroups();

			RefreshCustomRibbonTabs();

            RefreshCustomQATRibbonActions();

			_userSettingsService.SaveBaseAndUserSettings();

			_commandBarRegistry.AddCommandBarExtensionsForAllViews(_studioWindow);
			
			_studioWindow.CommandBars.Update(true);
		}

        /// <summary>
        /// Undoes every ribbon customization. Every tab with a descriptor in "Ribbon.Tabs.New" is
        /// removed, not just tabs changed this session. Groups and actions with any customization
        /// type in the current editor changes are removed from their live parents. Then all eight
        /// tab, group and action settings groups are reset, the command bars are refreshed and the
        /// dialog closes.
        /// </summary>
        private void RibbonCustomizationControlOnResetCustomizations(object sender, EventArgs eventArgs)
		{
            var newTabLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsDescriptorsSettingsGroup>("Ribbon.Tabs.New");
			var tabLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.Locations");
			var removedTabLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationTabsSettingsGroup>("Ribbon.Tabs.RemovedLocations");

            var newGroupLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsDescriptorsSettingsGroup>("Ribbon.Groups.New");
			var groupLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.Locations");
			var removedGroupLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.RemovedLocations");

			var currentActionLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
			var removedActionLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.RemovedLocations");
			
            //remove all the ribbon tabs added
			foreach (string newTabId in newTabLocationSettings.GetSettingIds())
			{
				// The ribbon is checked before each Remove, so ids whose tab is no longer present
				// are skipped.
				ICommandBarItem ribbonTab = _ribbon[newTabId];
				if (ribbonTab != null)
				{
					_ribbon.Remove(newTabId);
				}
			}

            //remove all the changed ribbon groups
		    foreach (string newGroupId in ribbonCustomizationControl.RibbonGroupsChanged.Keys)
		    {
		        foreach (RibbonGroupLocation newGroupLocation in ribbonCustomizationControl.RibbonGroupsChanged[newGroupId])
		        {
		            ICommandBar parentRibbonTab = _ribbon.FindChildCommandBarByPath(newGroupLocation.Path);
		            if (newGroupLocation.CustomizationType != null)
		            {
		                if (parentRibbonTab != null && parentRibbonTab[newGroupId] != null)
		                {
		                    parentRibbonTab.Remove(newGroupId);
		                }
		            }
		        }
		    }

		    //remove the changed actions from the ribbon
            foreach (string actionId in ribbonCustomizationControl.RibbonActionsChanged.Keys)
		    {
		        foreach (RibbonGroupLocation actionLocation in ribbonCustomizationControl.RibbonActionsChanged[actionId])
		        {
		            if (actionLocation.CustomizationType != null)
		            {
		                ICommandBar parentRibbonGroup = _ribbon.FindChildCommandBarByPath(actionLocation.Path);

		                if (parentRibbonGroup != null && parentRibbonGroup[actionId] != null)
		                {
		                    parentRibbonGroup.Remove(actionId);
		                }
		            }
		        }
		    }

            //clear everything
		    newTabLocationSettings.Reset();
		    // The reset must come after the loops above, because the first loop reads its ids from
		    // the "Ribbon.Tabs.New" group that is cleared here.
		    tabLocationSettings.Reset();
		    removedTabLocationSettings.Reset();
		    newGroupLocationSettings.Reset();
		    groupLocationSettings.Reset();
		    removedGroupLocationSettings.Reset();
		    currentActionLocationSettings.Reset();
		    removedActionLocationSettings.Reset();

			// RefreshCommandBars still reads the editor's change dictionaries, which the reset
			// does not clear, so its removal passes run on this session's changes before settings
			// are saved.
			RefreshCommandBars();

			Close();
		}

        /// <summary>
        /// Removes from the toolbar every id recorded in either the current or the removed toolbar
        /// location groups. It then resets both groups, refreshes the command bars, which also
        /// saves settings, and closes the dialog.
        /// </summary>
        private void RibbonCustomizationControlQatOnResetCustomizations(object sender, EventArgs eventArgs)
        {
            var currentQatLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
            var removedQatLocationSettings = _userSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.RemovedLocations");

            foreach (string addedToQatId in currentQatLocationSettings.GetSettingIds())
            {
                if (_ribbonQAT[addedToQatId] != null)
                {
                    _ribbonQAT.Remove(addedToQatId);
                }
            }

            foreach (string addedToQatId in removedQatLocationSettings.GetSettingIds())
            {
                if (_ribbonQAT[addedToQatId] != null)
                {
                    _ribbonQAT.Remove(addedToQatId);
                }
            }

            //clear everything
            currentQatLocationSettings.Reset();
            removedQatLocationSettings.Reset();

            RefreshCommandBars();

            Close();
        }
        
        protected override void Dispose(bool disposing)
        {
            // Frees the designer component container, which owns the image list, before the base
            // Form disposes its controls.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
        /// <summary>
        /// Designer-managed layout. Sizes, text and positions come from the resource file through
        /// ApplyResources. OK and Cancel carry DialogResult values, and these are what FormClosing
        /// checks. The Load and FormClosing handlers are wired here, and both editors start with
        /// IsQATCustomization false until the constructor changes the toolbar one.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeRibbonDialog));
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageCustomizeRibbon = new System.Windows.Forms.TabPage();
            this.ribbonCustomizationControl = new RibbonCustomizationControl();
            this.tabPageQAT = new System.Windows.Forms.TabPage();
            this.ribbonCustomizationControlQAT = new RibbonCustomizationControl();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.imageListActions = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanelMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageCustomizeRibbon.SuspendLayout();
            this.tabPageQAT.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.tabControlMain, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelButtons, 0, 1);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageCustomizeRibbon);
            this.tabControlMain.Controls.Add(this.tabPageQAT);
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            // 
            // tabPageCustomizeRibbon
            // 
            this.tabPageCustomizeRibbon.Controls.Add(this.ribbonCustomizationControl);
            resources.ApplyResources(this.tabPageCustomizeRibbon, "tabPageCustomizeRibbon");
            this.tabPageCustomizeRibbon.Name = "tabPageCustomizeRibbon";
            this.tabPageCustomizeRibbon.UseVisualStyleBackColor = true;
            // 
            // ribbonCustomizationControl
            // 
            resources.ApplyResources(this.ribbonCustomizationControl, "ribbonCustomizationControl");
            this.ribbonCustomizationControl.IsQATCustomization = false;
            this.ribbonCustomizationControl.Name = "ribbonCustomizationControl";
            // 
            // tabPageQAT
            // 
            this.tabPageQAT.Controls.Add(this.ribbonCustomizationControlQAT);
            resources.ApplyResources(this.tabPageQAT, "tabPageQAT");
            this.tabPageQAT.Name = "tabPageQAT";
            this.tabPageQAT.UseVisualStyleBackColor = true;
            // 
            // ribbonCustomizationControlQAT
            // 
            resources.ApplyResources(this.ribbonCustomizationControlQAT, "ribbonCustomizationControlQAT");
            this.ribbonCustomizationControlQAT.IsQATCustomization = false;
            this.ribbonCustomizationControlQAT.Name = "ribbonCustomizationControlQAT";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // imageListActions
            // 
            this.imageListActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListActions.ImageStream")));
            this.imageListActions.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListActions.Images.SetKeyName(0, "checkbox_unchecked.ico");
            this.imageListActions.Images.SetKeyName(1, "checkbox.ico");
            // 
            // CustomizeRibbonDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeRibbonDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomizeRibbonDialog_FormClosing);
            this.Load += new System.EventHandler(this.CustomizeRibbonDialog_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageCustomizeRibbon.ResumeLayout(false);
            this.tabPageCustomizeRibbon.PerformLayout();
            this.tabPageQAT.ResumeLayout(false);
            this.tabPageQAT.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion

        /// <summary>
        /// The container owns components without a parent control, here the image list, so Dispose
        /// can release them.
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
	    /// <summary>
	    /// The two editors are the source of all change dictionaries read by the update, refresh
	    /// and reset methods.
	    /// </summary>
	    private RibbonCustomizationControl ribbonCustomizationControl;
	    private RibbonCustomizationControl ribbonCustomizationControlQAT;

	    /// <summary>
	    /// Explicit interface members forward to the Form's own ShowDialog, Size and
	    /// FormBorderStyle, so callers holding the interface get standard WinForms behaviour.
	    /// </summary>
	    DialogResult IWinFormsDialog.ShowDialog(IWin32Window owner) => ShowDialog(owner);
		Size IWinFormsDialog.Size { get => Size; set => Size = value; }
		FormBorderStyle IWinFormsDialog.FormBorderStyle { get => FormBorderStyle; set => FormBorderStyle = value; }
	}
}
