/*
 * Runs the main window: it builds a service context from the global one, registers an action
 * service and the window-scoped plug-in services in it, makes one view reference per registered
 * view descriptor, and creates the form that shows them. The constructor only wires things up, and
 * Initialize must be called afterwards to build the command bars and pick the start-up view. A
 * view is set up the first time it becomes active, and _sites records which views have been set
 * up. Closing the form asks the active view whether it may be left, and once the form has closed
 * each set-up view's state is saved and the window's services are stopped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Actions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Settings;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// The main window: it owns the window's service context (with its action service), the views the
    /// plug-ins declare and the form that shows them. A view is created and initialised when it is
    /// first activated; leaving a view asks it first, and a view may refuse.
    /// </summary>
    internal class StudioWindow : IStudioWindow
    {
        private readonly Studio _studio;
        private readonly ServiceContext _serviceContext;
        private readonly StudioWindowConditionInitializer _conditionInitializer;
        private readonly IStudioWindowForm _form;
        private readonly ViewReferenceCollection _views;
        /// <summary>
        /// Holds a site for each view that has been activated at least once. Having a key here
        /// means the view's Init has run, and only views found here are asked to deactivate, both
        /// on a view switch and on closing.
        /// </summary>
        private readonly Dictionary<IViewReference, ViewSite> _sites = new Dictionary<IViewReference, ViewSite>();
        /// <summary>
        /// Titles given through SetViewTitle; a view with no entry here shows its Name instead.
        /// </summary>
        private readonly Dictionary<IViewReference, string> _titles = new Dictionary<IViewReference, string>();
        /// <summary>
        /// This stays null until Initialize assigns the start-up view, and it stays null after that
        /// if no view is available and enabled and no extension picks one.
        /// </summary>
        private IViewReference _activeView;

        public StudioWindow(Studio studio)
        {
            _studio = studio;
            _serviceContext = new ServiceContext(this, GlobalServices.Context);
            // The action service is registered first because the ActionService property resolves
            // it from this context on every call, and Initialize registers its actions there.
            _serviceContext.RegisterService(new ActionService());
            _serviceContext.RegisterPluginServices(ServiceScope.Window);
            _conditionInitializer = new StudioWindowConditionInitializer(this);

            // The list keeps the registry's order, and that order sets the order of the view menu,
            // of the select-view actions and of the default start-up choice.
            _views = new ViewReferenceCollection(ViewRegistry.ViewDescriptors
                .Select(descriptor => (IViewReference)new ViewReference(this, descriptor)).ToList());

            _form = InternalUIFactory.Instance.CreateStudioWindowForm(this);
            // The form's size change is raised again with this window as the sender.
            _form.SizeChanged += (sender, e) => SizeChanged?.Invoke(this);
            _form.Closing += Form_Closing;
            _form.Closed += Form_Closed;
            // This subscribes to a static system event; Form_Closed removes the handler, so a
            // closed window is not kept alive by it and does not go on raising
            // WindowsSettingChanged.
            SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;
        }

        public event EventHandler ActiveViewChanged;

        public event EventHandler FullScreenModeChanging;

        public event EventHandler FullScreenModeChanged;

        public event StudioWindowEventHandler SizeChanged;

        public event EventHandler WindowsSettingChanged;

        public event EventHandler ExplicitRefresh;

        public event Action<IViewPartReference> ViewPartShown;

        internal Form Form
        {
            get { return _form.Form; }
        }

        public IStudio Studio
        {
            get { return _studio; }
        }

        public IWin32Window NativeWindow
        {
            get { return _form.Form; }
        }

        public IWin32Window DefaultOwnerWindow
        {
            get { return _form.Form; }
        }

        public IServiceContext ServiceContext
        {
            get { return _serviceContext; }
        }

        public IActionService ActionService
        {
            get { return _serviceContext.GetService<IActionService>(); }
        }

        public ICommandBars CommandBars
        {
            get { return _form.CommandBars; }
        }

        public IConditionInitializer ConditionInitializer
        {
            get { return _conditionInitializer; }
        }

        public ViewReferenceCollection Views
        {
            get { return _views; }
        }

        public IViewReference ActiveView
        {
            get { return _activeView; }
            // The steps run in a set order. First the current view must agree to be left; if it
            // refuses, nothing changes and no event fires, and a view that was never activated is
            // not asked at all. Then the new view is set up (only the first time), the field is
            // set and the form shows it, and only then is the view told it is active and
            // ActiveViewChanged raised. Setting null still asks the current view, then shows no
            // view.
            set
            {
                // Assigning the view that is already active does nothing, so it gets no deactivate
                // and activate pair.
                if (value == _activeView)
                {
                    return;
                }

                if (_activeView != null && _sites.ContainsKey(_activeView) && !_sites[_activeView].OnDeactivate())
                {
                    return;
                }

                ViewSite site = value != null ? EnsureInitialized(value) : null;
                _activeView = value;
                _form.UpdateActiveView();
                if (site != null)
                {
                    site.OnActivate();
                }

                ActiveViewChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only Form_Closing sets this value; it is true only when a close has passed every check.
        /// </summary>
        public bool IsClosing { get; private set; }

        public bool FullScreenMode
        {
            get { return _form.FullScreenMode; }
            set
            {
                // When the value is unchanged, neither event is raised.
                if (value == _form.FullScreenMode)
                {
                    return;
                }

                // Subscribers see Changing while the form is still in the old mode, and Changed
                // after it has switched.
                FullScreenModeChanging?.Invoke(this, EventArgs.Empty);
                _form.FullScreenMode = value;
                FullScreenModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public StudioWindowFormState WindowState
        {
            get { return _form.WindowState; }
        }

        public bool InvokeRequired
        {
            get { return _form.Form.InvokeRequired; }
        }

        public IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            // This and the two methods below run the delegate on the form's UI thread through
            // Control.BeginInvoke, EndInvoke and Invoke.
            return _form.Form.BeginInvoke(method, args);
        }


        public object EndInvoke(IAsyncResult result)
        {
            return _form.Form.EndInvoke(result);
        }

        public object Invoke(Delegate method, object[] args)
        {
            return _form.Form.Invoke(method, args);
        }

        /// <summary>
        /// Fills the window: the list of views, the command bar items the plug-ins place on it, an
        /// action for each view, and the first view.
        /// </summary>
        public void Initialize()
        {
            // The order matters. The form lists the views before each view gets a select action.
            // The standard menus and tabs must exist before the plug-ins' command bar extensions
            // are added, because those extensions place their items in them. The start-up view is
            // set last, which runs that view's first setup.
            ViewRegistry.InitializeIntegrationControllers();
            _form.LoadViews();
            foreach (var view in _views)
            {
                ActionService.RegisterDynamicAction(new SelectViewAction(this, view));
            }

            CreateStandardCommandBars();

            // The add-ins ribbon group opens the plug-in store's page.
            ActionService.RegisterDynamicAction(new BrowseUrlAction("garletorOpenExchange", StringResources.GarletorOpenExchange,
                StringResources.GarletorOpenExchange_Url, ActionSize.Large, ImageResources.BrowseUrlAction_Icon));
            CommandBarExtensionRegistry.AddWindowCommandBarExtensions(this);
            ActiveView = StartupView();
        }

        /// <summary>
        /// The window's own menus and ribbon tabs, which views and plug-ins place their items in: the view menu (the
        /// views, then a separator after which views add their own items), the help menu, the view tab with its user
        /// interface group, and the help tab.
        /// </summary>
        private void CreateStandardCommandBars()
        {
            IMenu viewMenu = CommandBars.Menu.CreateMenu("view", StringResources.ViewMenu);
            foreach (var view in _views)
            {
                // The entries are added by view id, in the order of _views; the separator that
                // follows marks where the views add their own items.
                viewMenu.Add(view.Id);
            }
            viewMenu.Add(viewMenu.CreateCommandBarSeparator("views_separator"));
            CommandBars.Menu.Add(viewMenu);
            CommandBars.Menu.Add(CommandBars.Menu.CreateMenu("help", StringResources.HelpMenu));

            IRibbonTab viewRibbon = CommandBars.Ribbon.CreateRibbonTab("viewRibbon", StringResources.ViewRibbon);
            viewRibbon.Add(viewRibbon.CreateRibbonGroup("userInterfaceRibbonGroup", StringResources.UserInterfaceRibbonGroup));
            CommandBars.Ribbon.Add(viewRibbon);
            CommandBars.Ribbon.Add(CommandBars.Ribbon.CreateRibbonTab("helpRibbon", StringResources.HelpRibbon));
        }

        public void Activate()
        {
            // A minimized window is first restored to normal, so that activating it brings it into
            // view.
            if (_form.WindowState == StudioWindowFormState.Minimized)
            {
                _form.WindowState = StudioWindowFormState.Normal;
            }

            _form.Form.Activate();
        }

        public void RaiseExplicitRefresh()
        {
            // Subscribers are told first; after that, only the active view is refreshed, and only
            // if it is initialized, so views that are not active are not refreshed here.
            ExplicitRefresh?.Invoke(this, EventArgs.Empty);
            if (_activeView != null && _activeView.IsInitialized)
            {
                _activeView.View.Refresh();
            }
        }

        internal void RaiseViewPartShown(IViewPartReference viewPartReference)
        {
            ViewPartShown?.Invoke(viewPartReference);
        }

        internal string GetViewTitle(IViewReference viewReference)
        {
            string title;
            return _titles.TryGetValue(viewReference, out title) ? title : viewReference.Name;
        }

        internal void SetViewTitle(IViewReference viewReference, string title)
        {
            _titles[viewReference] = title;
            // The form shows only the active view's title, so for any other view the new title is
            // just stored until that view becomes active.
            if (viewReference == _activeView)
            {
                _form.UpdateActiveView();
            }
        }

        public void ShowUserSettingsDialog()
        {
            // The dialog is modal and owned by this window, and it is disposed once it closes.
            using (ISettingsDialog dialog = CreateUserSettingsDialog())
            {
                dialog.ShowDialog(NativeWindow);
            }
        }

        /// <summary>
        /// A dialog with the settings pages the plug-ins declare for the user's settings.
        /// </summary>
        public ISettingsDialog CreateUserSettingsDialog()
        {
            var dialog = new SettingsDialog(_serviceContext, GlobalServices.UserSettingsService.UserSettings, null, null, null);
            // Only categories whose parent category id is null or empty are listed here, so
            // categories that name a parent are left out of this list.
            var categories = _studio.PluginRegistry.GetExtensionPoint<UserSettingsPageCategoryAttribute>().Extensions
                .Where(e => string.IsNullOrEmpty(((SettingsPageCategoryAttribute)e.ExtensionAttribute).ParentSettingsPageCategoryId))
                .Select(e => new PluginSettingsPageCategoryReference(null, e));
            dialog.AddSettingPageCategoryExtensions(categories);
            dialog.Title = StringResources.UserSettingsService_SettingsContext_Name;
            return dialog;
        }

        public ISettingsControl CreateSettingsControl(ISettingsBundle settingsBundle, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory)
        {
            var control = new SettingsControl(_serviceContext, settingsBundle, filter, initializingSettingsPage, initializingSettingsPageCategory);
            // Only this overload adds the category extensions itself; the overloads that take a
            // root category pass the root to the control and do not make this call.
            control.AddSettingPageCategoryExtensions();
            return control;
        }

        public ISettingsControl CreateSettingsControl(ISettingsBundle settingsBundle, ISettingsPageCategoryReference rootCategory, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory)
        {
            return new SettingsControl(_serviceContext, settingsBundle, rootCategory, filter, initializingSettingsPage, initializingSettingsPageCategory);
        }

        public ISettingsControl CreateSettingsControl(ISettingsBundle settingsBundle, string rootCategoryId, ISettingsUIFilter filter,
            EventHandler<SettingsPageEventArgs> initializingSettingsPage, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategory)
        {
            // The id is wrapped in a category reference with a null first argument, the same way
            // CreateUserSettingsDialog builds its categories.
            return CreateSettingsControl(settingsBundle, new PluginSettingsPageCategoryReference(null, rootCategoryId), filter,
                initializingSettingsPage, initializingSettingsPageCategory);
        }

        /// <summary>
        /// Shows the plug-ins; when the user changed which ones load, offers to restart.
        /// </summary>
        public void ShowPluginsDialog()
        {
            bool restart;
            using (var dialog = InternalUIFactory.Instance.CreatePluginsDialog())
            {
                dialog.ShowDialog(NativeWindow);
                // RequiresRestart is read before the dialog is disposed. The user is asked about a
                // restart only when it is true, and only a Yes answer restarts.
                restart = dialog.RequiresRestart;
            }

            if (restart && GlobalServices.MessageService.AskYesNoQuestion(NativeWindow, StringResources.ManagePluginsAction_RestartQuestion) == DialogResult.Yes)
            {
                _studio.Restart();
            }
        }

        /// <summary>
        /// On the first call for a view, this creates its site, stores it, initialises the view
        /// with its settings group and adds the view's command bar extensions. Later calls return
        /// the stored site, so each of these steps runs at most once per view.
        /// </summary>
        private ViewSite EnsureInitialized(IViewReference viewReference)
        {
            ViewSite site;
            if (!_sites.TryGetValue(viewReference, out site))
            {
                site = new ViewSite(this, viewReference);
                _sites[viewReference] = site;
                viewReference.View.Init(site, ViewSettings(viewReference));
                CommandBarExtensionRegistry.AddViewCommandBarExtensions(viewReference);
            }

            return site;
        }

        private static ISettingsGroup ViewSettings(IViewReference viewReference)
        {
            // The group is keyed by the view id, and the same group is given to Init and later to
            // SaveState, so a view reads back what it saved.
            return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(viewReference.Id);
        }

        /// <summary>
        /// The view a start-up extension chooses, else the first view that is available and enabled.
        /// </summary>
        private IViewReference StartupView()
        {
            // The default is the first view that is available and enabled, or null if there is
            // none. Each start-up extension in turn gets the current choice and may replace it. A
            // null result keeps the earlier choice, extensions that don't implement
            // IStudioStartupActiveView are skipped, and the last extension to answer wins.
            // Example: with views A (unavailable), B and C the default is B; one extension returns
            // C and a later one returns null, so C is used.
            IViewReference suggested = _views.FirstOrDefault(v => v.Available && v.Enabled);
            foreach (var extension in _studio.PluginRegistry.GetExtensionPoint<StudioStartupActiveViewAttribute>().Extensions)
            {
                var resolver = extension.CreateInstance() as IStudioStartupActiveView;
                if (resolver != null)
                {
                    suggested = resolver.Resolve(this, suggested) ?? suggested;
                }
            }

            return suggested;
        }

        public string Title
        {
            get { return _form.Title; }
            set { _form.Title = value; }
        }

        public event StudioWindowCancelEventHandler Closing;

        private void Form_Closing(object sender, CancelEventArgs e)
        {
            // Closing subscribers run first; if they cancel, the active view is never asked and
            // IsClosing goes back to false.
            Closing?.Invoke(this, e);
            if (e.Cancel)
            {
                IsClosing = false;
                return;
            }

            // The same deactivate check as a view switch: a view that refuses cancels the close.
            if (_activeView != null && _sites.ContainsKey(_activeView) && !_sites[_activeView].OnDeactivate())
            {
                e.Cancel = true;
            }

            IsClosing = !e.Cancel;
        }

        private void Form_Closed(object sender, EventArgs e)
        {
            SystemEvents.UserPreferenceChanged -= SystemEvents_UserPreferenceChanged;
            // Only views that have been activated and are initialized save their state. They save
            // into their user settings groups before SaveBaseAndUserSettings, so that one save
            // includes their state, and the services are stopped only after that.
            foreach (var viewReference in _sites.Keys.Where(v => v.IsInitialized))
            {
                viewReference.View.SaveState(ViewSettings(viewReference));
            }

            GlobalServices.UserSettingsService.SaveBaseAndUserSettings();
            _serviceContext.StopAll();
        }

        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // The system's event arguments are dropped; subscribers get only this window as the
            // sender.
            WindowsSettingChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
