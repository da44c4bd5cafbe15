/*
 * Builds the WinForms dialogs and the command-bar, ribbon, status-bar and docking controls behind
 * IInternalUIFactory, passing each new object the services captured in the constructor. The menu
 * factories check their ids and id arrays, resolve each id to an action through the action service
 * with CreateActionsFromIds, and then build the control with the window's CommandBars. The
 * settings dialog publishes a theme event when it loads, and the settings control looks up the
 * exception-handling service from the plugin manager when it is created. Most methods return a new
 * instance on every call; the account menu page comes from the injected factory.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Themes;
using Garletor.Platform.UI.UserAccount;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Responsible for creating various controls used by the Studio UI.
	/// </summary>
	internal class WinFormsUIFactory
		: IInternalUIFactory
	{
		/// <summary>
		/// Services held for the factory's lifetime and handed to the controls it creates; the
		/// constructor stores them as given, without checks.
		/// </summary>
		private readonly IActionService _actionService;
		private readonly IMessageService _messageService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IUserSettingsService _userSettingsService;
		private readonly IFunctionalityFilter _functionalityFilter;
		private readonly IAccountMenuControlFactory _accountMenuPageFactory;
		public WinFormsUIFactory(
			IActionService actionService,
			IMessageService messageService,
			IEventAggregator eventAggregator,
			IUserSettingsService userSettingsService,
			IFunctionalityFilter functionalityFilter,
			IAccountMenuControlFactory accountMenuPageFactory)
		{
			_actionService = actionService;
			_messageService = messageService;
			_eventAggregator = eventAggregator;
			_userSettingsService = userSettingsService;
			_functionalityFilter = functionalityFilter;
			_accountMenuPageFactory = accountMenuPageFactory;
		}

		#region IInternalUIFactory implementation
		public ISettingsDialogForm CreateSettingsDialogForm()
		{
			var dialog = new SettingsDialogForm();
			// Theming is deferred to the dialog's Load event, so subscribers see the form once it
			// is loading, not when it is constructed; the cast to Form assumes the sender is this
			// dialog.
			dialog.Load += (s, e) =>
			{
				_eventAggregator.Publish(new WinFormControlThemeEvent((Form)s));
			};
			return dialog;
		}

		public ISettingsControlUI CreateSettingsControlUI()
		{
			// The exception-handling service is resolved from the plugin manager on every call,
			// not taken from the constructor.
			return new SettingsUIControl(_messageService, StudioPluginManager.Resolve<IExceptionHandlingService>(), _eventAggregator);
		}
		public IJobProgressDialog CreateJobProgressDialog()
		{
			return new JobProgressDialogWrapper();
		}
		public IMenu CreateMenu(IStudioWindow window, string id, string text, Icon icon = null)
		{
			return new IgMenu(window, id, text, icon, _actionService);
		}
		public IRibbonTab CreateRibbonTab(IStudioWindow window, string id, string text)
		{
			return new IgRibbonTab(window, id, text);
		}
		public IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text)
		{
			return new IgRibbonGroup(window, id, text);
		}

		public IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text, ICommandBarAction action)
		{
			return new IgRibbonGroup(window, id, text, action);
		}
		public ICommandBarAction CreateCommandBarAction(IStudioWindow window, IAction action)
		{
			return new IgCommandBarAction(_userSettingsService, action, window, _actionService, _functionalityFilter);
		}

		public ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window,
			string actionId,
			string[] actionIds)
		{
			// Uses actionId as the menu id too, so (window, "Save", ids) builds the same menu as
			// the four-argument overload called with id "Save" and actionId "Save".
			return CreateCommandBarActionMenu(
				window,
				actionId,
				actionId,
				actionIds);
		}

		/// <summary>
		/// Resolves ids in order into an array of the same length, so result[i] is the action for
		/// actionIds[i], and an empty array gives an empty result. GetAction's result is stored
		/// unchecked, and callers check the array first because a null array would fail on Length.
		/// </summary>
		protected IAction[] CreateActionsFromIds(string[] actionIds, IActionService actionService)
		{
			var actions = new IAction[actionIds.Length];
			for (int i = 0; i < actions.Length; ++i)
			{
				actions[i] = actionService.GetAction(actionIds[i]);
			}

			return actions;
		}

		public ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(IStudioWindow window,
			string id,
			string[] actions)
		{
			// The id and array checks come before CreateActionsFromIds, so bad input is caught
			// before any action lookup.
			Validation.NotNullOrEmpty(id, "actionMenuId");
			Validation.NotNull(actions, "actionIds");
			Validation.AllNotNullOrEmpty(actions, "actionIds");
			var actionsInstances = CreateActionsFromIds(actions, _actionService);
			return new IgCommandBarDynamicActionMenu(window, id, actionsInstances, window.CommandBars, _actionService);
		}

		public ICommandBarMenu CreateCommandBarMenu(IStudioWindow window,
			CommandBarMenuProperties properties)
		{
			// Only Id and Actions are checked, and properties itself is dereferenced directly.
			Validation.NotNullOrEmpty(properties.Id, "actionId");
			Validation.NotNull(properties.Actions, "actionIds");
			Validation.AllNotNullOrEmpty(properties.Actions, "actionIds");
			var actionsInstances = CreateActionsFromIds(properties.Actions, _actionService);

			return new IgCommandBarMenu(window, properties, actionsInstances, _actionService, window.CommandBars);
		}

		public ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window,
			string id,
			string actionId,
			string[] actionIds)
		{
			Validation.NotNullOrEmpty(id, nameof(id));
			Validation.NotNullOrEmpty(actionId, nameof(actionId));
			Validation.NotNull(actionIds, nameof(actionIds));
			Validation.AllNotNullOrEmpty(actionIds, nameof(actionIds));

			// The primary action is resolved separately from the list, so actionId does not have
			// to appear in actionIds.
			var action = _actionService.GetAction(actionId);
			var actions = CreateActionsFromIds(actionIds, _actionService);

			return new IgCommandBarActionMenu(window, id, action, actions, _actionService, window.CommandBars);
		}
		public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IStudioWindow window, IActionWithPopup action)
		{
			return new IgCommandBarActionWithPopup(_actionService, action, window.CommandBars, _functionalityFilter);
		}
		public ICommandBarControl CreateCommandBarControl(string id, string name, Control control)
		{
			return new IgCommandBarControl(id, name, control);
		}
		public ICommandBarLabel CreateCommandBarLabel(string id)
		{
			return new IgCommandBarLabel(id);
		}
		public ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id)
		{
			return new IgCommandBarSearchComboBox(id);
		}
		public ICommandBarPopupGallery CreateCommandBarPopupGallery(string id, string text)
		{
			return new IgCommandBarPopupGallery(id, text, null);
		}
		public ICommandBarSeparator CreateCommandBarSeparator(string id)
		{
			return new IgCommandBarSeparator(id);
		}
		public IContextMenu CreateContextMenu(IStudioWindow studioWindow, string id, Control sourceControl)
		{
			// The context menu also takes the toolbars manager found for studioWindow and the
			// control it belongs to.
			return new IgContextMenu(studioWindow, id, IgToolbarsManagers.GetToolsbarsManager(studioWindow), sourceControl);
		}
		public IUserInterfaceLanguageDialog CreateUserInterfaceLanguageDialog(IHelpService helpService)
		{
			return new UserInterfaceLanguageDialog(helpService);
		}
		public Garletor.Desktop.Platform.CommandBars.ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text, Icon icon)
		{
			return new IgCommandBarPopupControlContainer(id, text, icon);
		}
		public IDockingViewContentControl CreateDockingViewContentControl()
		{
			return new DockingViewContentControl();
		}
		public IDockingViewContentControlEx CreateDockingViewContentControlEx()
		{
			return new DockingViewContentControlEx();
		}
		public ISelectViewPartDialog CreateSelectViewPartDialog(IEnumerable<IViewPart> viewParts)
		{
			return new SelectViewPartDialog(viewParts);
		}
		public ISettingsPage CreateBlankSettingsPage()
		{
			return new BlankSettingsPage();
		}
		public IWinFormsDialog CreateCustomizeRibbonDialog(IStudioWindow window, ICommandBarRegistry commandBarRegistry, IUserSettingsService userSettingsService, ActionOrigin origin)
		{
			// The userSettingsService argument is passed on, not the field held by this factory.
			return new CustomizeRibbonDialog(window, origin, commandBarRegistry, userSettingsService);
		}
		public IStatusProgressBar CreateProgressBar(string id, string name)
		{
			return new IgStatusProgressBar2(id, name);
		}
		public ICommandBarLabel CreateStatusBarLabel(string id)
		{
			return new IgStatusBarLabel(id);
		}
		public ICommandBarControl CreateStatusBarCommnadControl(string id, string name, Control control)
		{
			return new IgStatusBarControl(id, name, control);
		}
		public ICommandBarItem CreateBackStageControlItem(string id, string name, Control control)
		{
			return new IgBackStageControlItem(id, name, control);
		}
		public Control CreateAccountMenuPageControl()
		{
			// Whether this returns a new or a reused control depends on the injected account menu
			// factory.
			return _accountMenuPageFactory.CreateAccountMenuPageControl();
		}
		#endregion
	}
}
