/*
 * Loading runs once, lazily, under a lock: EnsureLoaded fills the keyed action list and the
 * declared-shortcut table, then builds the shortcut-to-action map from the current profile's
 * settings. Every lookup, registration and shortcut change then works on that shared state, and
 * dynamic actions can join or leave it later. ExecuteAction is the one path that runs an action:
 * it checks Enabled, flips toggles, raises a cancelable event, runs through the logging executer,
 * then raises a completion event. A key press resolves through the map, ranking candidates by how
 * well their command bar site fits the active view and part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Adapters;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.Integration;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// Knows every action of the application, runs them and maps keyboard shortcuts to them.
    /// The actions come, in this order, from the container (actions with an ActionAttribute, then
    /// action metadata), the plug-in extension points, the public plug-in API and the dynamic
    /// action providers; a later action with an id already known is left out. Shortcuts are the
    /// user profile's, else those the action declares.
    /// </summary>
    internal class ActionService : AbstractService, IActionService
    {
        private readonly IContainer _container;
        private readonly IPluginContainer _pluginContainer;
        private readonly IActionRegistry _actionRegistry;
        private readonly IDynamicActionMetaDataCache _dynamicActionMetaDataCache;
        private readonly IResourceLoggingCommandExecuter<ActionData> _commandExecuter;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IFunctionalityFilter _functionalityFilter;
        private readonly ILogger<ActionService> _logger;
        /// <summary>
        /// Guards the one-time load; a Monitor lock is re-entrant, so the same thread may enter it
        /// again.
        /// </summary>
        private readonly object _loadLock = new object();

        /// <summary>
        /// Stays null until loading starts, so it doubles as the loaded flag checked in
        /// EnsureLoaded.
        /// </summary>
        private KeyedActionInfoCollection _actionInfoList;
        /// <summary>
        /// A read-only wrapper over the keyed list, created once and handed out by Actions.
        /// </summary>
        private ActionInfoCollection _readOnlyActionInfos;
        /// <summary>
        /// One key can map to several action infos; the list keeps them in the order they were
        /// mapped, which decides ties in GetActionForShortcut.
        /// </summary>
        private readonly Dictionary<Keys, List<IActionInfo>> _shortcutMappings = new Dictionary<Keys, List<IActionInfo>>();
        /// <summary>
        /// Keys switched off through SetShortcutEnabled; kept apart from the mappings, so they stay
        /// off across profile changes.
        /// </summary>
        private readonly HashSet<Keys> _shortcutsDisabled = new HashSet<Keys>();
        /// <summary>
        /// Shortcut attributes by action id; the first entry stored for an id is kept, since later
        /// adds skip ids already present.
        /// </summary>
        private readonly Dictionary<string, ShortcutAttribute[]> _declaredShortcuts = new Dictionary<string, ShortcutAttribute[]>();
        /// <summary>
        /// Replaced whenever the user profile changes; its DefaultShortcuts is set to
        /// GetDeclaredShortcuts.
        /// </summary>
        private ShortcutsSettingsGroup _shortcutSettings;

        public ActionService(IContainer container, IPluginContainer pluginContainer, IActionRegistry actionRegistry,
            IDynamicActionMetaDataCache dynamicActionMetaDataCache, IResourceLoggingCommandExecuter<ActionData> commandExecuter,
            IUserSettingsService userSettingsService, IFunctionalityFilter functionalityFilter, ILogger<ActionService> logger)
        {
            _container = container;
            _pluginContainer = pluginContainer;
            _actionRegistry = actionRegistry;
            _dynamicActionMetaDataCache = dynamicActionMetaDataCache;
            _commandExecuter = commandExecuter;
            _userSettingsService = userSettingsService;
            _functionalityFilter = functionalityFilter;
            _logger = logger;
        }

        public event EventHandler<ActionInfoEventArgs> ShortcutsChanged;

        public event EventHandler<ActionExecutionCancelEventArgs> BeforeActionExecuted;

        public event EventHandler<ActionExecutionEventArgs> AfterActionExecuted;

        /// <summary>
        /// Reading the collection triggers the load on first use.
        /// </summary>
        public ActionInfoCollection Actions
        {
            get
            {
                EnsureLoaded();
                return _readOnlyActionInfos;
            }
        }

        /// <summary>
        /// Loads everything when the service starts, before any caller asks.
        /// </summary>
        protected override void OnStart()
        {
            EnsureLoaded();
        }

        #region Loading

        private void EnsureLoaded()
        {
            lock (_loadLock)
            {
                // The list is assigned before it is filled, so a call back into EnsureLoaded from
                // the same thread during loading returns here and sees a partial list.
                if (_actionInfoList != null)
                {
                    return;
                }

                _actionInfoList = new KeyedActionInfoCollection();
                _readOnlyActionInfos = new ActionInfoCollection(_actionInfoList);

                // Registry shortcuts go in first and overwrite by assignment, so they take
                // precedence over attributes found later.
                foreach (var pair in _actionRegistry.GetActionsShortCuts())
                {
                    _declaredShortcuts[pair.Key] = pair.Value;
                }
                // Registry actions are added first, so on an id clash they win over every later
                // source.
                foreach (var actionInfo in _actionRegistry.GetActionInfos())
                {
                    AddActionInfo(actionInfo);
                }

                foreach (var metaData in _container.GetAllInstancesFor<IActionMetaData>())
                {
                    // Reads ShortcutAttribute from the action's type before the info is added.
                    AddDeclaredShortcuts(metaData.Id, metaData.ActionType);
                    AddActionInfo(new ActionInfoDI(metaData, _container));
                }

                LoadExtensionActions();
                LoadPublicActions();

                // These infos come from cached metadata; their action objects arrive later through
                // RegisterDynamicAction.
                foreach (var metaData in _dynamicActionMetaDataCache.GetMetaData().Values)
                {
                    AddActionInfo(new DynamicActionInfo(metaData));
                }

                // The mappings are built once every action is known.
                ReloadShortcutSettings();
                // Subscribed once, since the load body runs only once per service.
                _userSettingsService.CurrentUserProfileChanged += (s, e) => ReloadShortcutSettings();
            }
        }

        private void LoadExtensionActions()
        {
            var registry = StudioPluginManager.PluginRegistry;
            // With no plug-in registry, extension actions are skipped and loading goes on.
            if (registry == null)
            {
                return;
            }

            foreach (var extension in registry.GetExtensionPoint<ActionAttribute>().Extensions)
            {
                AddDeclaredShortcuts(extension);
                AddActionInfo(new ActionInfo(extension));
            }

            // Integration API actions are wrapped as IntegrationActionInfo, which
            // GetActionForShortcut ranks last on a shared key.
            foreach (var extension in registry.GetExtensionPoint<Garletor.Desktop.IntegrationApi.Extensions.ActionAttribute>().Extensions)
            {
                AddDeclaredShortcuts(extension);
                AddActionInfo(new IntegrationActionInfo(extension));
            }
        }

        private void LoadPublicActions()
        {
            IEnumerable<MideLix.API.UI.Action.IActionMetaData> publicActions;
            try
            {
                // ToList forces creation inside the try, so a failure during enumeration is caught
                // too.
                publicActions = _pluginContainer.GetAllInstancesFor<MideLix.API.UI.Action.IActionMetaData>().ToList();
            }
            catch (Exception ex)
            {
                // Plug-in actions that cannot be created are left out; the application's own stay.
                _logger.LogError(ex, "The plug-in actions could not be loaded.");
                return;
            }

            foreach (var metaData in publicActions)
            {
                AddActionInfo(new PublicActionInfo(metaData, _pluginContainer));
            }
        }

        private void AddDeclaredShortcuts(string actionId, Type actionType)
        {
            // Unlike the extension overload, an empty attribute array is stored here, so a type
            // without shortcuts still blocks later declarations for its id.
            if (actionType != null && !_declaredShortcuts.ContainsKey(actionId))
            {
                _declaredShortcuts[actionId] = (ShortcutAttribute[])Attribute.GetCustomAttributes(actionType, typeof(ShortcutAttribute));
            }
        }

        private void AddDeclaredShortcuts(IExtension extension)
        {
            var shortcuts = extension.GetAuxiliaryExtensionAttributes<ShortcutAttribute>();
            // Extensions without shortcut attributes store nothing, leaving room for a later
            // declaration.
            if (shortcuts.Length > 0 && !_declaredShortcuts.ContainsKey(extension.ExtensionAttribute.Id))
            {
                _declaredShortcuts[extension.ExtensionAttribute.Id] = shortcuts;
            }
        }

        /// <summary>
        /// Adds actions the window makes once its views are known, with their shortcuts.
        /// </summary>
        internal void AddActionInfos(IEnumerable<IActionInfo> actionInfos)
        {
            // Mappings are added right away because ReloadShortcutSettings already ran during
            // loading; ids already known are skipped without a warning.
            EnsureLoaded();
            foreach (var actionInfo in actionInfos)
            {
                if (!_actionInfoList.Contains(actionInfo.Id ?? string.Empty))
                {
                    AddActionInfo(actionInfo);
                    AddShortcutMappings(actionInfo);
                }
            }
        }

        private void AddActionInfo(IActionInfo actionInfo)
        {
            // First registration wins; a later info with the same or an empty id is logged and
            // dropped.
            if (string.IsNullOrEmpty(actionInfo.Id) || _actionInfoList.Contains(actionInfo.Id))
            {
                _logger.LogWarning("The action {ActionId} is left out: its id is empty or taken.", actionInfo.Id);
                return;
            }

            _actionInfoList.Add(actionInfo);
        }

        #endregion

        #region Actions

        public void RegisterDynamicAction(IDynamicAction action)
        {
            if (string.IsNullOrEmpty(action.Id))
            {
                throw new ArgumentNullException("action.ID", "The ID of the action is null or empty.");
            }

            EnsureLoaded();
            // Leaves actionInfo null when the id is unknown.
            _actionInfoList.TryGetActionInfo(action.Id, out var actionInfo);

            // An info whose action already exists accepts only that exact instance again.
            if (actionInfo != null && actionInfo.IsActionCreated)
            {
                // The same action registered again is accepted; another one with its id is not.
                if (ReferenceEquals(action, actionInfo.Action))
                {
                    return;
                }
                throw new ArgumentException($"The action cannot be registered because the id {action.Id} is already registered.");
            }

            // A placeholder from the metadata cache receives the instance; its shortcut mappings
            // were built during loading, so none are added here.
            if (actionInfo is IDynamicActionInfo dynamicActionInfo)
            {
                action.Init();
                dynamicActionInfo.Action = action;
                return;
            }

            // An unknown id gets a new info and its mappings now, because the bulk mapping has
            // already run. An id held by a non-dynamic action not yet created matches no branch,
            // so the call does nothing.
            if (actionInfo == null)
            {
                action.Init();
                actionInfo = new UnknownDynamicActionInfo(action);
                _actionInfoList.Add(actionInfo);
                AddShortcutMappings(actionInfo);
            }
        }

        public void UnregisterDynamicAction(string id)
        {
            EnsureLoaded();
            // Unknown ids are ignored; mappings go before the info so no key points at a removed
            // action.
            if (_actionInfoList.Contains(id))
            {
                var actionInfo = _actionInfoList[id];
                RemoveShortcutMappings(actionInfo);
                _actionInfoList.Remove(actionInfo);
            }
        }

        public IAction GetAction(string id)
        {
            // The indexer gives null for unknown ids. Reading Action may create the action, which
            // the shortcut path avoids by checking IsActionCreated.
            var actionInfo = Actions[id];
            if (actionInfo == null)
            {
                throw new StudioException($"The action {id} is not registered.");
            }
            return actionInfo.Action;
        }

        public IRetargetableAction GetRetargetableAction(string id)
        {
            var action = GetAction(id);
            var retargetableAction = action as IRetargetableAction;
            if (retargetableAction == null)
            {
                throw new StudioException($"The action {id} is not a retargetable action.");
            }
            return retargetableAction;
        }

        public void ExecuteAction(string actionId)
        {
            // The overloads default the origin to Menu and allow toggling.
            ExecuteAction(GetAction(actionId));
        }

        public void ExecuteAction(IAction action)
        {
            ExecuteAction(action, ActionOrigin.Menu);
        }

        public void ExecuteAction(IAction action, ActionOrigin origin)
        {
            ExecuteAction(action, origin, true);
        }

        /// <summary>
        /// Order: Enabled check, toggle, cancelable BeforeActionExecuted, the logging executer,
        /// then AfterActionExecuted.
        /// </summary>
        public void ExecuteAction(IAction action, ActionOrigin origin, bool allowToggle)
        {
            // A disabled action is an error; keyboard callers check Enabled first.
            if (!action.Enabled)
            {
                throw new InvalidOperationException($"The action {action.Id} is not enabled.");
            }

            // A toggle button changes its checked state instead of running.
            if ((action.Style == ActionStyle.ToggleButton || action.Style == ActionStyle.ToggleButtonWithIcon) && allowToggle)
            {
                // A toggle flips Checked and returns, so neither event fires and the executer
                // never runs; with allowToggle false the action runs normally.
                action.Checked = !action.Checked;
                return;
            }

            if (BeforeActionExecuted != null)
            {
                var cancelEventArgs = new ActionExecutionCancelEventArgs { Action = action, Origin = origin, AllowToggle = allowToggle };
                BeforeActionExecuted(this, cancelEventArgs);
                // A cancelled run raises no AfterActionExecuted.
                if (cancelEventArgs.Cancel)
                {
                    return;
                }
            }

            // The action's id labels the execution in the resource log as "Name=" followed by the
            // id.
            _commandExecuter.ExecuteWithResourceLogging(new ActionData { Action = action, Origin = origin }, "Name=" + action.Id);

            AfterActionExecuted?.Invoke(this, new ActionExecutionEventArgs { Action = action, Origin = origin, AllowToggle = allowToggle });
        }

        #endregion

        #region Shortcuts

        public Keys GetPrimaryShortcut(string id)
        {
            var shortcuts = GetShortcuts(id);
            // The first shortcut counts as the primary one.
            return shortcuts == null || shortcuts.Length == 0 ? Keys.None : shortcuts[0];
        }

        public Keys[] GetShortcuts(string actionId)
        {
            EnsureLoaded();
            // The settings group was given GetDeclaredShortcuts as its defaults in
            // ReloadShortcutSettings.
            return _shortcutSettings.GetShortcuts(actionId);
        }

        public void UpdateShortcuts(IActionInfo actionInfo, Keys[] shortcuts)
        {
            EnsureLoaded();
            // Old mappings go first; AddShortcutMappings must follow the settings update so it
            // reads the new keys.
            RemoveShortcutMappings(actionInfo);
            _shortcutSettings.UpdateShortcuts(actionInfo.Id, shortcuts);
            AddShortcutMappings(actionInfo);

            ShortcutsChanged?.Invoke(this, new ActionInfoEventArgs(actionInfo));
        }

        public void ResetShortcuts(IActionInfo actionInfo)
        {
            EnsureLoaded();
            RemoveShortcutMappings(actionInfo);
            // Same order as UpdateShortcuts, with the settings falling back to defaults.
            _shortcutSettings.ResetShortcuts(actionInfo.Id);
            AddShortcutMappings(actionInfo);

            ShortcutsChanged?.Invoke(this, new ActionInfoEventArgs(actionInfo));
        }

        public void SetShortcutEnabled(Keys shortcut, bool enabled)
        {
            // HashSet operations make repeated calls harmless; enabling a key never disabled
            // changes nothing.
            if (enabled)
            {
                _shortcutsDisabled.Remove(shortcut);
            }
            else
            {
                _shortcutsDisabled.Add(shortcut);
            }
        }

        /// <summary>
        /// False when the key is disabled, maps to no created, available and enabled action, so
        /// that the key can go on to other handlers.
        /// </summary>
        public bool ExecuteActionForShortcut(Keys shortcut)
        {
            if (_shortcutsDisabled.Contains(shortcut))
            {
                return false;
            }

            var action = GetActionForShortcut(shortcut);
            // The functionality filter can hide an action even when the key maps to it.
            if (action != null && _functionalityFilter.IsActionAvailable(action) && action.Enabled)
            {
                ExecuteAction(action, ActionOrigin.Keyboard);
                return true;
            }

            return false;
        }

        private IAction GetActionForShortcut(Keys shortcut)
        {
            EnsureLoaded();
            // A key with no list gives null; a list emptied by RemoveShortcutMappings stays and
            // yields null too.
            if (!_shortcutMappings.TryGetValue(shortcut, out var list))
            {
                return null;
            }

            // The action whose context fits the window best wins; plug-in actions of the
            // integration API come last, so they lose a tie. A shortcut never creates an action.
            IActionInfo best = null;
            var bestPriority = 0;
            // Priority must strictly exceed the best so far, so the first candidate keeps a tie,
            // and 0 never wins. Example: window action (1) and active part's action (2) on one key
            // gives the part's; two at 1 gives the earlier non-integration one.
            foreach (var info in list.Where(i => !(i is IntegrationActionInfo)).Concat(list.Where(i => i is IntegrationActionInfo)))
            {
                var priority = GetContextPriority(info.Context);
                if (priority > bestPriority && info.IsActionCreated)
                {
                    bestPriority = priority;
                    best = info;
                }
            }

            return best?.Action;
        }

        /// <summary>
        /// Returns 0 for no fit, 1 for a fit, 2 for the active view part.
        /// </summary>
        private int GetContextPriority(IActionContext context)
        {
            var siteType = context.TargetCommandBarSiteType;
            if (siteType != PluginTargetCommandBarSiteType.View && siteType != PluginTargetCommandBarSiteType.ViewPart
                && siteType != PluginTargetCommandBarSiteType.ViewPartCommandBarProvider)
            {
                // Shortcuts of the window and of the application work in every view.
                return 1;
            }

            // With no active view, view-bound sites score 0.
            var activeView = StudioPlatform.Studio?.ActiveWindow?.ActiveView;
            if (activeView == null)
            {
                return 0;
            }

            if (siteType == PluginTargetCommandBarSiteType.View)
            {
                return activeView.Id == context.TargetCommandBarSiteId ? 1 : 0;
            }

            // Part and provider sites need a view with parts.
            if (!(activeView is IViewWithParts viewWithParts))
            {
                return 0;
            }

            if (siteType == PluginTargetCommandBarSiteType.ViewPartCommandBarProvider)
            {
                // Array.Find gives null when no provider has the site id.
                var provider = Array.Find(viewWithParts.ViewPartCommandBarProviders, p => p.Id == context.TargetCommandBarSiteId);
                if (provider == null)
                {
                    return 0;
                }
                // The active part counts most, then any visible part the provider supports.
                if (viewWithParts.ActiveViewPart != null && viewWithParts.ActiveViewPart.IsInitialized && provider.SupportsViewPart(viewWithParts.ActiveViewPart.ViewPart))
                {
                    return 2;
                }
                // Otherwise a visible, initialized part the provider supports gives 1.
                return viewWithParts.ViewParts.Any(p => p.IsInitialized && p.ViewPart.ViewPartSite.IsVisible && provider.SupportsViewPart(p.ViewPart)) ? 1 : 0;
            }

            // A plain view-part site is matched by the part's id and must be initialized and
            // visible.
            foreach (var part in viewWithParts.ViewParts)
            {
                if (part.Id == context.TargetCommandBarSiteId && part.IsInitialized && part.ViewPart.ViewPartSite.IsVisible)
                {
                    return part == viewWithParts.ActiveViewPart ? 2 : 1;
                }
            }
            return 0;
        }

        private void ReloadShortcutSettings()
        {
            // A new profile brings its own settings, and every mapping is built again.
            _shortcutSettings = _userSettingsService.UserSettings.GetSettingsGroup<ShortcutsSettingsGroup>();
            // Declared shortcuts serve as defaults for keys the profile does not set.
            _shortcutSettings.DefaultShortcuts = GetDeclaredShortcuts;
            // Cleared before rebuilding, so a profile change drops every key mapped under the old
            // profile.
            _shortcutMappings.Clear();
            foreach (var actionInfo in _actionInfoList)
            {
                AddShortcutMappings(actionInfo);
            }
        }

        /// <summary>
        /// The shortcuts declared for the current profile, primary first, else those declared for
        /// every profile.
        /// </summary>
        private Keys[] GetDeclaredShortcuts(string actionId)
        {
            if (_declaredShortcuts.TryGetValue(actionId, out var attributes))
            {
                var profileId = _userSettingsService.CurrentUserProfile?.WellKnownId;
                // Example: Ctrl+A (profile X), Ctrl+B (profile X, primary), Ctrl+C (no profile);
                // under X this gives [Ctrl+B, Ctrl+A], under another profile [Ctrl+C]. OrderBy is
                // stable, so equal ranks keep declaration order.
                var forProfile = attributes.Where(a => profileId != null && a.UserProfileId == profileId).ToList();
                var chosen = forProfile.Count > 0 ? forProfile : attributes.Where(a => a.UserProfileId == null).ToList();
                return chosen.OrderBy(a => a.Primary ? 0 : 1).Select(a => a.Shortcut).ToArray();
            }

            // Reached only for ids with no declared entry; an id stored with an empty array
            // returns empty here instead.
            if (_dynamicActionMetaDataCache.GetMetaData().TryGetValue(actionId, out var metaData) && metaData.DefaultShortcuts != null)
            {
                return metaData.DefaultShortcuts;
            }

            return new Keys[0];
        }

        private void AddShortcutMappings(IActionInfo actionInfo)
        {
            // A null result counts as no shortcuts; Keys.None entries are skipped.
            foreach (var shortcut in _shortcutSettings.GetShortcuts(actionInfo.Id) ?? new Keys[0])
            {
                if (shortcut == Keys.None)
                {
                    continue;
                }
                if (!_shortcutMappings.TryGetValue(shortcut, out var actionList))
                {
                    actionList = new List<IActionInfo>(1);
                    _shortcutMappings[shortcut] = actionList;
                }
                // The same info is added twice if its shortcuts repeat a key.
                actionList.Add(actionInfo);
            }
        }

        private void RemoveShortcutMappings(IActionInfo actionInfo)
        {
            // Scans every list, whatever keys the info had, and leaves emptied lists in the
            // dictionary.
            foreach (var list in _shortcutMappings.Values)
            {
                list.Remove(actionInfo);
            }
        }

        #endregion
    }
}
