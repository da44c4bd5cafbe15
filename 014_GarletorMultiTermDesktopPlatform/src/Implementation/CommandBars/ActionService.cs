using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Core.PluginFramework.Integration;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Represents an action service.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class ActionService : Desktop.Platform.Services.AbstractService, IActionService
    {
	    #region Private members

        private readonly Desktop.Platform.Services.ILog _log = Desktop.Platform.Services.GlobalServices.LoggingService.GetLogger(typeof(ActionService).Name);
		private KeyedActionInfoCollection _actionInfoList;
		private ActionInfoCollection _readOnlyActionInfos;
		private Dictionary<Keys, System.Collections.Generic.List<IActionInfo>> _shortcutMappings;
		private ShortcutsSettingsGroup _shortcutSettings;
		private HashSet<Keys> _shortcutsDisabled;

        #endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ActionService"/> class.
		/// </summary>
		public ActionService()
		{
		}

        public IStudioWindow Window
        {
            get { return Context.Window; }
        }

		protected override void OnStart()
		{
			// Action infos are registered in a fixed order: static, plug-in, dynamic, integration
			// API, then cached dynamic metadata.
			_actionInfoList = new KeyedActionInfoCollection();
			_readOnlyActionInfos = new ActionInfoCollection(_actionInfoList);
			_shortcutMappings = new Dictionary<Keys, System.Collections.Generic.List<IActionInfo>>();
			_shortcutsDisabled = new HashSet<Keys>();

		    var staticActionsPoint = StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<StaticActionAttribute>();
			foreach (var extension in staticActionsPoint.Extensions)
			{
				IActionInfo invariantActionInfo = new StaticActionInfo(this, extension);
				AddActionInfo(invariantActionInfo);
			}

		    var actionsPoint = StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<ActionAttribute>();
			foreach (var extension in actionsPoint.Extensions)
			{
				IActionInfo actionInfo = new ActionInfo(this, extension);
				AddActionInfo(actionInfo);
			}

		    var dynamicActionPoint = StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<DynamicActionAttribute>();
			foreach (var extension in dynamicActionPoint.Extensions)
			{
				IActionInfo actionInfo = new DynamicActionInfo(this, extension);
				AddActionInfo(actionInfo);
			}

            //Integration Api actions
		    var integrationActionPoint =
		        StudioPlatform.Studio.PluginRegistry
		            .GetExtensionPoint<Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute>();
		    foreach (var extension in integrationActionPoint.Extensions)
		    {
                var integrationAction = new Implementation.Integration.IntegrationActionInfo(this, extension);
                AddActionInfo(integrationAction);
            }

			LoadDynamicActionMetaData();

            // Shortcut mappings are built only after every action info has been added, so each one
            // gets its shortcuts mapped.
            ReloadShortcutSettings();
            Desktop.Platform.Services.GlobalServices.UserSettingsService.CurrentUserProfileChanged += Studio_CurrentUserProfileChanged;
		}

        #region IActionService members
        public event EventHandler<ActionInfoEventArgs> ShortcutsChanged;
        public event EventHandler<ActionExecutionCancelEventArgs> BeforeActionExecuted;
        public event EventHandler<ActionExecutionEventArgs> AfterActionExecuted;

	    public ActionInfoCollection Actions
		{
			get { return _readOnlyActionInfos; }
		}

		/// <summary>
		/// Registers a dynamic action.
		/// </summary>
		/// <param name="action">Dynamic action.</param>
		public void RegisterDynamicAction(IDynamicAction action)
		{
			// The exception names "action.ID" even though the parameter is the action itself.
			if (action.Id == null || action.Id == "")
			{
				throw new System.ArgumentNullException("action.ID", "The ID of the action is null or empty.");
			}

			IActionInfo actionInfo;
			_actionInfoList.TryGetActionInfo(action.Id, out actionInfo);

			// if there is already an action with this ID
			if (actionInfo != null && actionInfo.IsActionCreated)
			{
				// if it's the same action, do nothing
				if (action == actionInfo.Action)
				{
					return;
				}
				// if it is a conflicting action, throw exception
				throw new System.ArgumentException(StringResources.ActionCantBeRegisteredBecauseIdIsRegistered);
			}

			// if there's an action info but the action hasn't been created, update it (static actions always create their action)
			if (actionInfo != null)
			{
				// ActionId may correspond to StaticAction -> accept only if StaticAction not created yet
				if (actionInfo is IDynamicActionInfo)
				{
					action.Init(Window);
					((IDynamicActionInfo)actionInfo).Action = action;
					return;
				}
			}

			// create new action info
			if (actionInfo == null)
			{
				action.Init(Window);
				// An ID with no registered info gets a new info wrapping the action, which Init
				// has already set up.
				actionInfo = new UnknownDynamicActionInfo(this, action);
				AddActionInfo(actionInfo);
			}
		}

		/// <summary>
		/// Removes the dynamic action.
		/// </summary>
		/// <param name="id">Dynamic Action ID</param>
		public void UnregisterDynamicAction(string id)
		{
			// Unknown IDs are ignored. Shortcut mappings for the removed info are cleared along
			// with it.
			if (_actionInfoList.Contains(id))
			{
				IActionInfo actionInfo = _actionInfoList[id];
				RemoveActionInfo(actionInfo);
			}
		}

		/// <summary>
		/// Gets the action instance with the specified ID.
		/// </summary>
		/// <param name="id">Action ID.</param>
		/// <returns></returns>
		public IAction GetAction(string id)
		{
			IActionInfo actionInfo = Actions[id];
			if (actionInfo == null)
			{
				throw new StudioException(string.Format(CultureInfo.CurrentCulture, StringResources.ActionNotRegisteredDynamicAction, id));
			}
			return actionInfo.Action;
		}


		/// <summary>
		/// Gets the primary shortcut of action.
		/// </summary>
		/// <param name="id">The ID of the action.</param>
		/// <returns></returns>
		public Keys GetPrimaryShortcut(string id)
		{
			IActionInfo actionInfo = Actions[id];
			if (actionInfo != null)
			{
				Keys[] shortcuts = actionInfo.Shortcuts;
				// The first configured shortcut counts as primary; no shortcuts gives Keys.None.
				if (shortcuts.Length == 0)
				{
					return Keys.None;
				}
				return shortcuts[0];
			}
			return Keys.None;
		}


		/// <summary>
		/// Gets the retargetable action with the specified ID.
		/// </summary>
		/// <param name="id">Action ID.</param>
		/// <returns></returns>
		public IRetargetableAction GetRetargetableAction(string id)
		{
			IAction action = GetAction(id);

			// GetAction throws for unknown IDs, so this null check only covers an info whose
			// Action is null.
			if(action == null)
			{
				return null;
			}

			var retargetableAction = action as IRetargetableAction;
			if (retargetableAction == null)
			{
				throw new StudioException(string.Format(CultureInfo.CurrentCulture, StringResources.ActionNotRetargetable, id));
			}
			return retargetableAction;
		}

		/// <summary>
		/// Gets an action that has a popup menu for the specified ID.
		/// </summary>
		/// <param name="id">Action ID.</param>
		/// <returns></returns>
		public IActionWithPopup GetActionWithPopup(string id)
		{
			IAction action = GetAction(id);

            if(action == null)
            {
                return null;
            }

			var actionWithPopup = action as IActionWithPopup;
			if (actionWithPopup == null)
			{
				throw new StudioException(string.Format(CultureInfo.CurrentCulture, StringResources.ActionNotActionWithPopUp));
			}
			return actionWithPopup;
		}


		/// <summary>
		/// Executes the action with the specified ID.
		/// </summary>
		/// <param name="actionId">Action ID.</param>
		public void ExecuteAction(string actionId)
		{
			IAction action = GetAction(actionId);
			ExecuteAction(action);
		}


		/// <summary>
		/// Executes the specified action.
		/// </summary>
		/// <param name="action">Action.</param>
		public void ExecuteAction(IAction action)
		{
			ExecuteAction(action, ActionOrigin.Menu);
		}

		/// <summary>
		/// Executes the specified action.
		/// </summary>
		/// <param name="action">Action.</param>
		/// <param name="origin">Origin.</param>
		public void ExecuteAction(IAction action, ActionOrigin origin)
		{
			ExecuteAction(action, origin, true);
		}

		/// <summary>
		/// Executes the specified action.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <param name="origin">The origin.</param>
		/// <param name="allowToggle">If true, the action is toggled - only works when <see cref="IAction.Style"/> is set to toggle button and <see cref="IAction.Checked"/> property has a setter.</param>
		public void ExecuteAction(IAction action, ActionOrigin origin, bool allowToggle)
		{
			// A disabled action throws instead of being skipped; keyboard callers check Enabled
			// first.
			if (!action.Enabled)
			{
				throw new System.InvalidOperationException(string.Format(StringResources.ActionWithIdNotEnabled, action.Id));
			}

			// attempt to toggle
			if((action.Style == ActionStyle.ToggleButton || action.Style == ActionStyle.ToggleButtonWithIcon) && allowToggle)
			{
				// if its settable; the action may not be
				action.Checked = ! action.Checked;
				
				// done
				return;
			}

			// try popping us to the top second time. This is hack
			// which allows us to get fresh keyboard as the studio
			// main window is lacking focus at this point
			WindowsApi.PostMessage(
					StudioPlatform.Studio.ActiveWindow.NativeWindow.Handle, WindowsApi.WM_KEYDOWN, (int)Keys.Back, 0);

			// otherwise directly execute action
			_log.Resources("Name=" + action.Id, () =>
				{
					// notify the event
					if (BeforeActionExecuted != null)
					{
						var eventArgs = new ActionExecutionCancelEventArgs
						{
							Action = action,
							Origin = origin,
							AllowToggle = allowToggle
						};
						BeforeActionExecuted(this, eventArgs);
						// check for cancel flag
						if (eventArgs.Cancel)
						{
							// cancel
							return;
						}
					}

					// check if this action is Bind action and if so determine whether action execution should proceed
					var storeItem = ExtensionsRepository.Instance.FirstOrDefault(action);
					// Bind actions can veto execution: when their Execute returns false, the main
					// action does not run and no After event is raised.
					if (storeItem != null && storeItem.AttributeType == typeof(Garletor.Desktop.IntegrationApi.Extensions.Internal.BindActionAttribute))
					{
						var bindAction = storeItem.DefaultInstance as Garletor.Desktop.IntegrationApi.Extensions.Internal.IAction;
						if (bindAction != null && !bindAction.Execute())
						{
							// cancel
							return;
						}
					}


					// Origin-aware actions are told whether they came from a menu, the keyboard or
					// elsewhere.
					if (action is IOriginAwareAction)
					{
						((IOriginAwareAction) action).Execute(origin);
					}
					else
					{
                        action.Execute();
					}

					// notify the event
					if (AfterActionExecuted != null)
					{
						var eventArgs = new ActionExecutionEventArgs
						{
							Action = action,
							Origin = origin,
							AllowToggle = allowToggle
						};
						AfterActionExecuted(this, eventArgs);
					}
				});
		}

		/// <summary>
		/// Executes the action for the specified shortcut.
		/// </summary>
		/// <param name="shortcut">Shortcut.</param>
		/// <returns>Returns <c>true</c> if an action has successfully been run for the specified shortcut, else returns <c>false</c>.</returns>
		public bool ExecuteActionForShortcut(Keys shortcut)
		{
			// check if the shortcut is enabled or not
			if (!IsShortcutEnabled(shortcut))
			{
				return false;
			}

			// try to do the trick
			var action = GetActionForShortcut(shortcut);
			// The functionality filter and the Enabled check both return false instead of
			// throwing, so the key press can go on to other handlers.
			if(action != null && StudioPlatform.Studio.FunctionalityFilter.IsActionAvailable(action))
			{
				if(action.Enabled)
				{
					ExecuteAction(action, ActionOrigin.Keyboard);
				    return true;
				}
			}
            return false;
		}

		/// <summary>
		/// Determines whether a specified shortcut is enabled or not.
		/// </summary>
		/// <param name="shortcut">Shortcut.</param>		
		public bool IsShortcutEnabled(Keys shortcut)
		{
			return !_shortcutsDisabled.Contains(shortcut);
		}

		/// <summary>
		/// Sets the shortcut enabled state of the specified shortcut.
		/// </summary>
		/// <param name="shortcut">The shortcut.</param>
		/// <param name="enabled">if set to true, the shortcut is enabled.</param>
		public void SetShortcutEnabled(Keys shortcut, bool enabled)
		{
			if (enabled)
			{
				if (_shortcutsDisabled.Contains(shortcut))
				{
					_shortcutsDisabled.Remove(shortcut);
				}
			}
			else
			{
				if (!_shortcutsDisabled.Contains(shortcut))
				{
					_shortcutsDisabled.Add(shortcut);
				}
			}
		}

		/// <summary>
		/// Gets the action for the specified shortcut.
		/// </summary>
		/// <param name="shortcut">Shortcut.</param>		
		public IAction GetActionForShortcut(Keys shortcut)
		{
            System.Collections.Generic.List<IActionInfo> list;
			if (_shortcutMappings.TryGetValue(shortcut, out list))
			{
				// Starting at 0 means an info whose context scores 0 can never win.
				int actionPriority = 0;
                IActionInfo actionInfo = null;

				var orderedList = MoveIntegrationToTheEnd(list);
                foreach(var info in orderedList)
				{
                    int contextPriority = GetContextPriority(info.Context);
					// Strictly greater, so on a tie the earlier info in the ordered list wins;
					// integration actions therefore lose ties.
					if (contextPriority > actionPriority)
					{
						// Actions that have not been created yet are skipped; shortcuts never
						// create an action.
						if (info.IsActionCreated)
						{
							actionPriority = contextPriority;
                            actionInfo = info;
                        }
					}
				}

			    if (actionInfo == null || !actionInfo.IsActionCreated)
			    {
			        return null;
			    }

			    return actionInfo.Action;
			}

			return null;
		}

		private IEnumerable<IActionInfo> MoveIntegrationToTheEnd(System.Collections.Generic.List<IActionInfo> actions)
		{
			//Move integration actions to the end so they are 
			//returned only if shortcuts are not already used.

			var orderedList = new System.Collections.Generic.List<IActionInfo>(actions.Count);
			var moveToEnd = new System.Collections.Generic.List<IActionInfo>();
			foreach (var info in actions)
			{
				if (info is Implementation.Integration.IntegrationActionInfo)
				{
					moveToEnd.Add(info);
				}
				else
				{
					orderedList.Add(info);
				}
			}

			orderedList.AddRange(moveToEnd);
			return orderedList;
		}

		/// <summary>
		/// Gets the context priority.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <returns></returns>
		private int GetContextPriority(IActionContext context)
		{
            // Global shortcuts, and those of the window's own command bars, are always enabled
			if (context.TargetCommandBarSiteType == PluginTargetCommandBarSiteType.Global
				|| context.TargetCommandBarSiteType == PluginTargetCommandBarSiteType.Window)
			{
				return 1;
			}

			var viewReference = Window.ActiveView;

		    // check shortcuts targeted to views
			if (context.TargetCommandBarSiteType == PluginTargetCommandBarSiteType.View)
			{
				if (viewReference.Id == context.TargetCommandBarSiteId)
				{
					return 1;
				}
			    return 0;
			}

            // handle view with parts
		    var viewWithParts = viewReference.View as IViewWithParts;
            // Provider and view-part targets need a view with parts; otherwise they score 0.
            if (viewWithParts == null)
            {
                return 0;
            }

		    // check shortcuts targeted to view part command bar providers
			if (context.TargetCommandBarSiteType == PluginTargetCommandBarSiteType.ViewPartCommandBarProvider)
			{
				// locate provider
			    var provider = Array.Find(viewWithParts.ViewPartCommandBarProviders,
			        (other) => other.Id == context.TargetCommandBarSiteId);
				// check if active view part is supported
				if (provider != null)
				{
				    // The active part scores 2; any other initialized, visible supported part
				    // scores 1.
				    if (viewWithParts.ActiveViewPart != null && provider.SupportsViewPart(viewWithParts.ActiveViewPart))
                    {
                        return 2;
                    }

				    // check view parts in the stack from bottom to top
				    foreach (var part in viewWithParts.ViewParts)
				    {
				        if (part.IsInitialized && part.ViewPart.ViewPartSite.IsVisible)
				        {
				            if (provider.SupportsViewPart(part))
				            {
				                return 1;
				            }
				        }
				    }
				}
				return 0;
			}
		    
            // check shortcuts targeted to view parts
            if (context.TargetCommandBarSiteType == PluginTargetCommandBarSiteType.ViewPart)
			{
			    // search for view part, highest priority for the currently active one
			    foreach (var part in viewWithParts.ViewParts)
			    {
			        if ((part.Id == context.TargetCommandBarSiteId) &&
			            part.IsInitialized && part.ViewPart.ViewPartSite.IsVisible)
			        {
			            return (part == viewWithParts.ActiveViewPart) ? 2 : 1;
			        }
			    }

			    // if not found
			    return 0;
			}

			// Any other site type is treated as a plug-in error and throws.
			throw new InvalidOperationException(StringResources.UnexpectedPluginError + 
                context.TargetCommandBarSiteType);
		}
        #endregion

		#region Private static helpers

		private void LoadDynamicActionMetaData()
		{
			foreach(var metaData in DynamicActionMetaDataCache.MetaData)
			{
				IActionInfo actionInfo = new DynamicActionInfoFromProvider(this, metaData);
				AddActionInfo(actionInfo);
			}
		}

		/// <summary>
		/// Adds the action info. DOES NOT initialize the action.
		/// </summary>
		/// <param name="actionInfo">Action info.</param>
		private void AddActionInfo(IActionInfo actionInfo)
		{
			_actionInfoList.Add(actionInfo);
		}

		/// <summary>
		/// Removes the action info.
		/// </summary>
		/// <param name="actionInfo">Action info.</param>
		private void RemoveActionInfo(IActionInfo actionInfo)
		{
			_actionInfoList.Remove(actionInfo);
			foreach (var actionList in _shortcutMappings.Values)
			{
				actionList.Remove(actionInfo);
			}
		}

		/// <summary>
		/// Adds the shortcut mappings.
		/// </summary>
		/// <param name="actionInfo">Action info.</param>
		private void AddShortcutMappings(IActionInfo actionInfo)
		{
		    foreach (Keys shortcut in actionInfo.Shortcuts)
			{
                // get action list
                System.Collections.Generic.List<IActionInfo> actionList;
				if (!_shortcutMappings.TryGetValue(shortcut, out actionList))
				{
                    actionList = new System.Collections.Generic.List<IActionInfo>(1);
					// One list per key; several actions can share a shortcut and are resolved by
					// context priority.
					_shortcutMappings[shortcut] = actionList;
				}

				// add action
				actionList.Add(actionInfo);
			}
		}

		/// <summary>
		/// Removes the shortcut mappings.
		/// </summary>
		/// <param name="actionInfo">Action info.</param>
		private void RemoveShortcutMappings(IActionInfo actionInfo)
		{
		    // Indexing throws KeyNotFoundException if a shortcut has no entry, so the stored
		    // shortcuts must match what was mapped.
		    foreach (Keys shortcut in actionInfo.Shortcuts)
		    {
		        // get action list
                System.Collections.Generic.List<IActionInfo> actionList = _shortcutMappings[shortcut];

		        // remove action
		        actionList.Remove(actionInfo);
		    }
		}

		/// <summary>
		/// Gets the <see cref="ShortcutsSettingsGroup"/> used by the service.
		/// </summary>
		private ShortcutsSettingsGroup ShortcutsSettings
		{
			get { return _shortcutSettings; }
		}

		#endregion


		#region Internal interface

		/// <summary>
		/// Gets the shortcuts.
		/// </summary>
		/// <param name="actionInfo">Action info.</param>
		/// <returns></returns>
		internal Keys[] GetShortcuts(IActionInfo actionInfo)
		{
            // The shortcuts come from the current profile's settings group, keyed by action ID.
            return (Keys[])ShortcutsSettings.GetSetting<Keys[]>(actionInfo.Id);
		}

		/// <summary>
		/// Updates the shortcuts.
		/// </summary>
		/// <param name="actionInfo">Action info.</param>
		/// <param name="shortcuts">Shortcuts.</param>
		internal void UpdateShortcuts(IActionInfo actionInfo, Keys[] shortcuts)
		{
			// remove shortcut mappings
			RemoveShortcutMappings(actionInfo);

			// update the setting
            ShortcutsSettings.GetSetting<Keys[]>(actionInfo.Id).Value = shortcuts;

			// add new shortcut mappings
			AddShortcutMappings(actionInfo);

			// notify the event
			if (ShortcutsChanged != null)
			{
				ShortcutsChanged(this, new ActionInfoEventArgs(actionInfo));
			}
		}

		/// <summary>
		/// Resets the shortcuts.
		/// </summary>
		/// <param name="actionInfo">Action info.</param>
		internal void ResetShortcuts(IActionInfo actionInfo)
		{
			// remove mappings
			RemoveShortcutMappings(actionInfo);

			// reset local setting
            ShortcutsSettings.GetSetting<Keys[]>(actionInfo.Id).Reset();

			// add new mappings
			AddShortcutMappings(actionInfo);

			// notify the event
			if (ShortcutsChanged != null)
			{
				ShortcutsChanged(this, new ActionInfoEventArgs(actionInfo));
			}
		}

		
		/// <summary>
		/// Reloads the shortcut settings.
		/// </summary>
		private void ReloadShortcutSettings()
		{
            // Switching profiles swaps the settings group and rebuilds every mapping from scratch.
            _shortcutSettings = Desktop.Platform.Services.GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<ShortcutsSettingsGroup>();
			_shortcutMappings.Clear();
			foreach(IActionInfo actionInfo in _actionInfoList)
			{
				AddShortcutMappings(actionInfo);
			}
		}



		/// <summary>
		/// Handles the CurrentUserProfileChanged event of the Studio control.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">Event args.</param>
        void Studio_CurrentUserProfileChanged(object sender, EventArgs e)
		{
			ReloadShortcutSettings();
		}
		#endregion
	}
}
