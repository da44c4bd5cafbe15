/*
 * Runs the application's main window over a form supplied from outside. The constructor builds the
 * window's service context and registers the action service in it. Initialize then wires the
 * form's events, adds the command bar extensions, and initializes each view from the registry with
 * its own settings group, child service context and sub command bars. It then picks the start view
 * and shows the form. The ActiveView setter moves activation between views, and the view being
 * left can veto the switch. It records the new view's id under this class's settings group so the
 * next start can reopen it. Closing goes through Form_Closing, where subscribers, batch tasks and
 * the active view can cancel before every view's state is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// The application's main window: the views the view registry gives, each initialized with
    /// its settings, service context and share of the window's command bars; the active view;
    /// and the window's form, made by the user interface (<see cref="IStudioWindowForm"/>).
    /// </summary>
    public class StudioWindow : IStudioWindow
    {
        /// <summary>
        /// Key in the settings group named after this class (GetType().Name); the ActiveView setter
        /// writes the view id here on every switch and GetStartView reads it back.
        /// </summary>
        private const string ActiveViewSettingId = "ActiveViewId";

        private readonly IStudioWindowForm _form;
        private readonly IViewRegistryOperator _viewRegistryOperator;
        private readonly ICommandBarRegistry _commandBarRegistry;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly ISettingsDialogFactory _settingsDialogFactory;
        private readonly ILogger<StudioWindow> _logger;
        /// <summary>
        /// Holds only views whose Init did not throw; keyed by view id, so a later view with an id
        /// already present replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, IView> _views = new Dictionary<string, IView>();
        private IView _activeView;

        public StudioWindow(IStudioWindowForm form, IUserSettingsService userSettingsService, IActionService actionService,
            IViewRegistryOperator viewRegistryOperator, ICommandBarRegistry commandBarRegistry, IEventAggregator eventAggregator,
            IMessageService messageService, ISettingsDialogFactory settingsDialogFactory, ILogger<StudioWindow> logger)
        {
            _form = form;
            UserSettingsService = userSettingsService;
            ActionService = actionService;
            _viewRegistryOperator = viewRegistryOperator;
            _commandBarRegistry = commandBarRegistry;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _settingsDialogFactory = settingsDialogFactory;
            _logger = logger;
            // Each view later gets its own ServiceContext made from this one in LoadViews, and
            // each ViewPartSite makes one from its view's.
            ServiceContext = new ServiceContext(this, GlobalServices.Context);
            // The window's actions are a service of its context, where its views and menus ask for them.
            if (actionService is IService service)
            {
                // An action service that does not also implement IService is not registered here.
                ServiceContext.RegisterService(service, typeof(IActionService));
            }
        }

        public event EventHandler ActiveViewChanged;
        public event CancelEventHandler FullScreenModeChanging;
        public event EventHandler FullScreenModeChanged;
        public event EventHandler Initialized;
        public event CancelEventHandler Closing;
        public event EventHandler Activated;
        public event EventHandler LicenseActivated;
        public event ViewPartEventHandler ViewPartShown;

        internal IStudioWindowForm Form => _form;

        public IWin32Window NativeWindow => _form.NativeWindow;

        public IWin32Window DefaultOwnerWindow => _form;

        public IServiceContext ServiceContext { get; }

        public IUserSettingsService UserSettingsService { get; }

        public IActionService ActionService { get; }

        public ICommandBars CommandBars => _form.CommandBars;

        public ICommandBarRegistry CommandBarRegistry => _commandBarRegistry;

        public StudioWindowFormState WindowState => _form.WindowState;

        public event StudioWindowEventHandler SizeChanged;

        public IDictionary<string, IView> Views => _views;

        public string StatusMessage { get; set; }

        public bool IsInitialized { get; private set; }

        public bool IsClosing { get; private set; }

        public IView ActiveView
        {
            get => _activeView;
            set
            {
                // Assigning the view that is already active, including null over null, does
                // nothing: no Deactivate, no events and no settings write.
                if (ReferenceEquals(_activeView, value))
                {
                    return;
                }

                // The view being left may refuse; it then stays active.
                var previous = _activeView;
                if (previous != null)
                {
                    if (!previous.Deactivate())
                    {
                        return;
                    }
                    if (previous.CommandBars != null)
                    {
                        // The view being left loses its sub command bars in the window before the
                        // new view's bars are shown.
                        previous.CommandBars.VisibleInParent = false;
                    }
                    _eventAggregator.Publish(new ViewDeactivatedEvent(previous.Id));
                }

                // Reached only when the previous view agreed to deactivate; otherwise the field
                // and the recorded id still name the previous view.
                _activeView = value;
                if (value != null)
                {
                    if (value.CommandBars != null)
                    {
                        value.CommandBars.VisibleInParent = true;
                    }
                    // Bars are shown before Activate, and the id is recorded before
                    // ViewActivatedEvent is published, so handlers of that event see the view
                    // active and recorded.
                    value.Activate();
                    // Written on each switch rather than only on close; assigning null writes
                    // nothing, so the last non-null id stays recorded.
                    UserSettingsService.UserSettings.GetSettingsGroup(GetType().Name).GetSetting<string>(ActiveViewSettingId).Value = value.Id;
                    _eventAggregator.Publish(new ViewActivatedEvent(value.Id));
                }

                // During Initialize the start view is set while IsInitialized is still false, so
                // the form is updated once by Initialize itself instead of here.
                if (IsInitialized)
                {
                    _form.UpdateActiveView();
                    CommandBars?.Update(false);
                }
                // Raised after every real change, including a switch to null and the start view
                // set before initialization ends.
                ActiveViewChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool FullScreenMode
        {
            get => _form.FullScreenMode;
            set
            {
                // Setting the current mode raises neither event.
                if (_form.FullScreenMode == value)
                {
                    return;
                }

                var e = new CancelEventArgs();
                // Any handler may set Cancel; the form then keeps its mode and
                // FullScreenModeChanged is not raised.
                FullScreenModeChanging?.Invoke(this, e);
                if (e.Cancel)
                {
                    return;
                }

                _form.FullScreenMode = value;
                FullScreenModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool InvokeRequired => _form.InvokeRequired;

        /// <summary>
        /// Shows the form with the registered views, the first one that can be shown (or the one
        /// active when the application last closed) active, and the command bar items of the
        /// application and its plug-ins in place.
        /// </summary>
        internal void Initialize()
        {
            // The form gets its window before any view is loaded or any form event can reach these
            // handlers.
            _form.StudioWindow = this;
            _form.Activated += (s, e) => Activated?.Invoke(this, EventArgs.Empty);
            _form.SizeChanged += (s, e) => SizeChanged?.Invoke(this);
            _form.Closing += Form_Closing;

            // The window's ribbon tabs are made before the views, which add their groups to them.
            _commandBarRegistry.AddWindowCommandBarExtensions(this);
            // Uses CommandBars, which is the form's, to give each view its sub command bars, so
            // the form must already exist.
            LoadViews();

            (ActionService as ActionService)?.AddActionInfos(_viewRegistryOperator.GetShortCutActionsForViews(this, _eventAggregator, _messageService));
            // Runs after the views' shortcut actions were added, which happens only when the
            // action service is the concrete ActionService.
            _viewRegistryOperator.InitializeIntegrationControllers();

            // Runs after every view has been initialized and the integration controllers are set
            // up.
            _commandBarRegistry.AddCommandBarExtensionsForAllViews(this);

            _form.LoadViews();
            // IsInitialized is still false here, so the setter skips the form update and command
            // bar refresh; both follow below.
            ActiveView = GetStartView();

            // From here on, every ActiveView change also updates the form and the command bars.
            IsInitialized = true;
            _form.UpdateActiveView();
            // Subscribers run before the form is shown.
            Initialized?.Invoke(this, EventArgs.Empty);

            _form.Show();
        }

        /// <summary>
        /// The view the window gives for an id; null when the window has no such view.
        /// </summary>
        public IView GetController(string viewId)
        {
            // The null check keeps TryGetValue from throwing; GetStartView can pass a null id when
            // no view id has been recorded.
            return viewId != null && _views.TryGetValue(viewId, out var view) ? view : null;
        }

        public bool IsActiveView(string viewId)
        {
            // Compares ids, so it returns false whenever no view is active.
            return _activeView != null && _activeView.Id == viewId;
        }

        public void Activate()
        {
            _form.Activate();
        }

        public void ShowUserSettingsDialog()
        {
            // Creates a new dialog on each call and shows it modally, owned by the form.
            var dialog = _settingsDialogFactory.CreateUserSettingsDialog();
            dialog.ShowDialog(_form);
        }

        public object Invoke(Delegate method)
        {
            // The marshalling calls are all passed straight to the form; InvokeRequired, also the
            // form's, tells a caller whether it needs them.
            return _form.Invoke(method);
        }

        public IAsyncResult BeginInvoke(Delegate method)
        {
            return _form.BeginInvoke(method);
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            return _form.BeginInvoke(method, args);
        }

        public object EndInvoke(IAsyncResult result)
        {
            return _form.EndInvoke(result);
        }

        public object Invoke(Delegate method, object[] args)
        {
            return _form.Invoke(method, args);
        }

        internal void RaiseViewPartShown(IViewPart viewPart)
        {
            ViewPartShown?.Invoke(viewPart);
        }

        internal void RaiseLicenseActivated()
        {
            LicenseActivated?.Invoke(this, EventArgs.Empty);
        }

        private void LoadViews()
        {
            foreach (var view in _viewRegistryOperator.GetViews())
            {
                try
                {
                    // Each view gets the settings group named by its id, a new context made from
                    // the window's, and its own sub command bars. For example, if the registry
                    // gives A, B and C and B's Init throws, Views holds A and C and the error for
                    // B is logged.
                    view.Init(UserSettingsService.UserSettings.GetSettingsGroup(view.Id), new ServiceContext(this, ServiceContext), CommandBars.CreateSubCommandBars());
                    // Assigned through the indexer, so a duplicate id overwrites the earlier view
                    // instead of throwing.
                    _views[view.Id] = view;
                }
                catch (Exception ex)
                {
                    // A view that cannot be initialized is left out; the others are shown.
                    _logger.LogError(ex, "The view {ViewId} could not be initialized.", view.Id);
                }
            }
        }

        private IView GetStartView()
        {
            // Reads the same group and key that the ActiveView setter writes.
            var lastViewId = UserSettingsService.UserSettings.GetSettingsGroup(GetType().Name).GetSetting<string>(ActiveViewSettingId).Value;
            var lastView = GetController(lastViewId);
            // For example, if the recorded id is for a view that now exists but is disabled, the
            // first view in the dictionary's order that is both available and enabled is chosen
            // instead. If no view qualifies, the result is null and the window starts with no
            // active view.
            if (lastView != null && lastView.Available && lastView.Enabled)
            {
                return lastView;
            }

            return _views.Values.FirstOrDefault(v => v.Available && v.Enabled);
        }

        private void Form_Closing(object sender, CancelEventArgs e)
        {
            // True while the Closing handlers and the batch task prompt run; reset below if
            // anything cancels the close.
            IsClosing = true;
            // Subscribers share the same CancelEventArgs, so any one of them can cancel the close.
            Closing?.Invoke(this, e);
            // Batch tasks still running ask whether to close; a No cancels.
            _eventAggregator.Publish(new DisplayBatchTaskConfirmationPromptWhenClosing(e));

            // The active view may keep the window open (for instance to save its work).
            if (!e.Cancel && _activeView != null && !_activeView.Deactivate())
            {
                // The active view is asked only when nothing has cancelled yet; this goes around
                // the ActiveView setter, so no events are raised and no bars change.
                e.Cancel = true;
            }

            if (e.Cancel)
            {
                // A cancelled close saves no view state and publishes no stop event.
                IsClosing = false;
                return;
            }

            // Each view's state goes into its own settings group; a failure is logged and the
            // remaining views are still saved.
            foreach (var view in _views.Values)
            {
                try
                {
                    view.SaveState(UserSettingsService.UserSettings.GetSettingsGroup(view.Id));
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "The state of the view {ViewId} could not be saved.", view.Id);
                }
            }
            // Published only for a close that nobody cancelled, after every view has had the
            // chance to save its state.
            _eventAggregator.Publish(new OnApplicationStopEvent());
        }
    }
}
