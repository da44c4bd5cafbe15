/*
 * Hosts the main application window: a navigation pane of views on the left, a container showing
 * one view pane at a time on the right, and a ribbon with a status bar around them. Assigning
 * StudioWindow connects its ActionService to the ribbon drawing, keyboard shortcuts and command
 * bars, so it must be set before LoadViews, UpdateActiveView or any key press. LoadViews adds one
 * explorer bar group per view, and UpdateActiveView selects the active view's group and shows that
 * view's pane, which is created on first use. The _isUpdatingExplorerBar flag stops group changes
 * made by this code from being written back into StudioWindow.ActiveView. The ribbon display mode
 * is kept in step through CollapseRibbonEvent and RestoreRibbonEvent, and full-screen mode saves
 * the window layout and restores it afterwards.
 */
namespace Garletor.Platform.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Garletor.Desktop.Platform;
	using Garletor.Desktop.Platform.CommandBars;
	using Garletor.Desktop.Platform.Extensions;
	using Garletor.Desktop.Platform.Implementation;
	using Garletor.Desktop.Platform.InternalUI;
	using Garletor.Desktop.Platform.Services;
	using Garletor.Platform.Interfaces.Events;
	using Garletor.Platform.UI.WaitCursor;
	using Infragistics.Win;
	using Infragistics.Win.SupportDialogs.RibbonCustomizationProvider;
	using Infragistics.Win.UltraWinExplorerBar;
	using Infragistics.Win.UltraWinToolbars;
	using Microsoft.Extensions.Logging;
	using Microsoft.Extensions.Logging.Abstractions;

	public class StudioWindowForm : Form, IStudioWindowForm
	{
		/// <summary>
		/// Message id of the Windows WM_SETTINGCHANGE notification; WndProc raises
		/// WindowsSettingChanged when it arrives.
		/// </summary>
		private const int WmSettingChanged = 0x001A;

		private readonly ILogger<StudioWindowForm> _log;
		private readonly IEventAggregator _eventAggregator;
		private readonly IApplicationLookAndFeel _applicationLookAndFeel;
		private readonly IInternalUIFactory _internalUIFactory;

		/// <summary>
		/// Runs once, before the first window is created, and sets the cursor shape
		/// ApplicationWaitCursor uses.
		/// </summary>
		static StudioWindowForm()
		{
			ApplicationWaitCursor.SetCursor(Cursors.WaitCursor);
		}

		/// <summary>
		/// Assigned only through the StudioWindow property; most members use it without a null
		/// check.
		/// </summary>
		private IStudioWindow _studioWindow;
		/// <summary>
		/// True while this code changes explorer bar groups itself, so
		/// _explorerBar_ActiveGroupChanged ignores those changes instead of echoing them into
		/// StudioWindow.ActiveView.
		/// </summary>
		private bool _isUpdatingExplorerBar;
		private Panel _noActiveViewPanel;
		private StudioWindowCommandBars _commandBars;
		/// <summary>
		/// One pane per view, created the first time the view becomes active and reused on later
		/// activations.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<IView, ViewPane> _viewPanes = new System.Collections.Generic.Dictionary<IView, ViewPane>();
		/// <summary>
		/// Width to restore when the navigation pane expands again; ExplorerBarSplitterDistance
		/// reports it while the pane is collapsed.
		/// </summary>
		private int _splitterDistance;
		private bool _fullScreen;
		/// <summary>
		/// Snapshot taken on entering full-screen mode and reapplied on leaving it.
		/// </summary>
		private StudioWindowFormState _normalState;
		private Rectangle _normalBounds;
		private bool _normalExplorerBarExpanded;
		/// <summary>
		/// Lets exactly one UpdateActiveView call that finds the ribbon in TabsOnly mode skip
		/// publishing RestoreRibbonEvent.
		/// </summary>
		private bool _firstViewWithTabsOnlyActivation;
		private ToolTip _toolTip;
		/// <summary>
		/// Header whose tooltip is currently shown, or null if none is shown.
		/// </summary>
		private UltraExplorerBarGroupHeaderUIElement _showingToolTipForHeader;

		public StudioWindowForm(
			ILogger<StudioWindowForm> log,
			IEventAggregator eventAggregator,
			IApplicationLookAndFeel applicationLookAndFeel,
			IInternalUIFactory internalUIFactory)
		{
			// Must run first, because Init and the injected services work on the designer-created
			// controls.
			InitializeComponent();
			_log = log;
			_eventAggregator = eventAggregator;
			_applicationLookAndFeel = applicationLookAndFeel;
			_internalUIFactory = internalUIFactory;
			Init();

			Shown += StudioWindowForm_Shown;
		}

		#region Form Callbacks

		private void StudioWindowForm_Shown(object sender, EventArgs e)
		{
			// SetForegroundWindow needs the native handle, so the window is brought to the front
			// only once the handle exists.
			if (IsHandleCreated)
			{
				WindowsApi.SetForegroundWindow(Handle);
			}
		}

		#endregion

		#region Private methods

		private void Init()
		{
			// Icon sizes are scaled before any tools are created.
			UpdateUltraToolbarsManager();
			StartPosition = FormStartPosition.Manual;
			// Registers an application-wide filter that passes key presses to OnPreviewKeyDown,
			// which looks them up as action shortcuts.
			Application.AddMessageFilter(new GlobalKeysMessageFilter(this, OnPreviewKeyDown));
			_explorerBar.AnimationEnabled = false;
			_explorerBar.CreationFilter = new ExplorerBarCreationFilter();
			_explorerBar.DrawFilter = new ExplorerBarDrawFilter();
			_explorerBar.ActiveGroupChanged += _explorerBar_ActiveGroupChanged;
			_explorerBar.NavigationPaneExpansionMode = NavigationPaneExpansionMode.OnButtonClick;
			_explorerBar.NavigationPaneExpanding += _explorerBar_NavigationPaneExpanding;
			_explorerBar.NavigationPaneCollapsing += _explorerBar_NavigationPaneCollapsing;
			_explorerBar.AcceptsFocus = DefaultableBoolean.True;
			_explorerBar.KeyDown += _explorerBar_KeyDown;
			_toolTip = new ToolTip { ShowAlways = true };
			_explorerBar.MouseMove += _explorerBar_MouseMove;

			var resourceCustomizer = Infragistics.Win.UltraWinExplorerBar.Resources.Customizer;
			resourceCustomizer.SetCustomizedString("NavigationPaneExpansionButton_ToolTipText_Collapse", StringResources.ExplorerBar_NavigationPaneExpansionButton_ToolTipText_Collapse);
			resourceCustomizer.SetCustomizedString("NavigationPaneExpansionButton_ToolTipText_Expand", StringResources.ExplorerBar_NavigationPaneExpansionButton_ToolTipText_Expand);

			// Subscribes and then applies once, so the current colour scheme is used from the
			// start.
			_applicationLookAndFeel.ColorSchemeChanged += Instance_ColorSchemeChanged;
			UpdateLookAndFeel();

			// Switches off toolbar customization: both handlers cancel their dialogs, the
			// quick-customize button is hidden, and toolbars cannot be hidden.
			_ultraToolbarsManager.BeforeDisplayCustomizeDialog += _ultraToolbarsManager_BeforeDisplayCustomizeDialog;
			_ultraToolbarsManager.BeforeToolbarListDropdown += _ultraToolbarsManager_BeforeToolbarListDropdown;
			_ultraToolbarsManager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
			_ultraToolbarsManager.ShowQuickCustomizeButton = false;
			_ultraToolbarsManager.ToolbarSettings.AllowHiding = DefaultableBoolean.False;

			SizeChanged += StudioWindowForm_SizeChanged;
			Move += StudioWindowForm_Move;
			EnableRibbonUI();
			SetLocalizableStrings();

			// Set before the ribbon events are subscribed and before any view is activated.
			_firstViewWithTabsOnlyActivation = true;
			// Other parts of the program can collapse or restore the ribbon through these
			// aggregator events.
			_eventAggregator.GetEvent<CollapseRibbonEvent>().Subscribe(OnCollapseRibbon);
			_eventAggregator.GetEvent<RestoreRibbonEvent>().Subscribe(OnRestoreRibbon);
		}

		private void OnCollapseRibbon(CollapseRibbonEvent obj)
		{
			_ultraToolbarsManager.Ribbon.DisplayMode = RibbonDisplayMode.TabsOnly;
		}

		private void OnRestoreRibbon(RestoreRibbonEvent obj)
		{
			// Anything other than a previously visible ribbon is restored as TabsOnly.
			_ultraToolbarsManager.Ribbon.DisplayMode = obj.WasRibbonVisible ? RibbonDisplayMode.Full : RibbonDisplayMode.TabsOnly;
		}

		private void UpdateUltraToolbarsManager()
		{
			// Only the horizontal scaling factor is used, for both width and height.
			var dpiScaleFactor = DpiAwareUtil.GetDpiScalingFactor().Width;

			// Resets to the default size before scaling, so repeated calls never scale an already
			// scaled size; a 16x16 default at factor 1.25 becomes 20x20, and the int cast drops
			// any fraction.
			_ultraToolbarsManager.ResetImageSizeSmall();
			var imageSize = _ultraToolbarsManager.ImageSizeSmall;
			_ultraToolbarsManager.ImageSizeSmall = new Size((int)(imageSize.Width * dpiScaleFactor), (int)(imageSize.Height * dpiScaleFactor));

			_ultraToolbarsManager.ResetImageSizeLarge();
			imageSize = _ultraToolbarsManager.ImageSizeLarge;
			_ultraToolbarsManager.ImageSizeLarge = new Size((int)(imageSize.Width * dpiScaleFactor), (int)(imageSize.Height * dpiScaleFactor));
		}

		private void StudioWindowForm_SizeChanged(object sender, EventArgs e)
		{
			// Records bounds only in the normal state, so minimized or maximized sizes never
			// replace the restorable window bounds.
			if (WindowState == StudioWindowFormState.Normal)
			{
				SavedBounds = new Rectangle(Location.X, Location.Y, Width, Height);
			}
		}

		private void StudioWindowForm_Move(object sender, EventArgs e)
		{
			// Unlike the size handler, records the bounds in every window state.
			SavedBounds = new Rectangle(Location.X, Location.Y, Width, Height);
		}

		private void EnableRibbonUI()
		{
			// Quick access toolbar customization stays on, while ribbon customization requests are
			// redirected in the handler below.
			_ultraRibbonCustomizationProvider.AllowQATCustomization = true;
			_ultraRibbonCustomizationProvider.AllowRibbonCustomization = false;
			_ultraRibbonCustomizationProvider.ShowApplicationMenuCommands = true;
			_ultraRibbonCustomizationProvider.BeforeCustomizationDialogDisplayed += UltraRibbonCustomizationProviderOnBeforeCustomizationDialogDisplayed;
			_ultraToolbarsManager.Ribbon.RibbonCustomizationProvider = _ultraRibbonCustomizationProvider;
		}

		private static void SetLocalizableStrings()
		{
			var resourceCustomizer = Infragistics.Win.UltraWinToolbars.Resources.Customizer;
			resourceCustomizer.SetCustomizedString("RibbonDisplayOptions", StringResources.RibbonDisplayOptions);
			resourceCustomizer.SetCustomizedString("RibbonDisplayOptions_AutoHide_Description", StringResources.RibbonDisplayOptions_AutoHide_Description);
			resourceCustomizer.SetCustomizedString("RibbonDisplayOptions_TabsOnly_Description", StringResources.RibbonDisplayOptions_TabsOnly_Description);
			resourceCustomizer.SetCustomizedString("RibbonDisplayOptions_Full_Description", StringResources.RibbonDisplayOptions_Full_Description);
			resourceCustomizer.SetCustomizedString("RibbonDisplayOptions_AutoHide_Title", StringResources.RibbonDisplayOptions_AutoHide_Title);
			resourceCustomizer.SetCustomizedString("RibbonDisplayOptions_TabsOnly_Title", StringResources.RibbonDisplayOptions_TabsOnly_Title);
			resourceCustomizer.SetCustomizedString("RibbonDisplayOptions_Full_Title", StringResources.RibbonDisplayOptions_Full_Title);
			resourceCustomizer.SetCustomizedString("CustomizeQAT", StringResources.CustomizeQAT);
			resourceCustomizer.SetCustomizedString("QuickAccessToolbarBelowRibbonCustomize", StringResources.QuickAccessToolbarBelowRibbonCustomize);
			resourceCustomizer.SetCustomizedString("QuickAccessToolbarAboveRibbonCustomize", StringResources.QuickAccessToolbarAboveRibbonCustomize);
			resourceCustomizer.SetCustomizedString("MinimizeRibbon", StringResources.MinimizeRibbon);
		}

		private void UltraRibbonCustomizationProviderOnBeforeCustomizationDialogDisplayed(object sender, BeforeCustomizationDialogDisplayedEventArgs e)
		{
			// The built-in dialog is always cancelled; for ribbon customization the application's
			// own action runs instead, which needs StudioWindow to be set.
			e.Cancel = true;
			if (e.RibbonCustomizationType == RibbonCustomizationType.Ribbon)
			{
				var quickCustomizeAction = _studioWindow.ActionService.GetAction("ViewUserInterface_CustomizeRibbon");
				_studioWindow.ActionService.ExecuteAction(quickCustomizeAction, ActionOrigin.Ribbon);
			}
		}

		#endregion

		#region Protected methods

		protected override void Dispose(bool disposing)
		{
			// Errors during disposal are logged and swallowed, so closing the window does not
			// throw.
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "StudioWindowForm.Dispose");
			}
		}

		#endregion

		#region Private Event Handlers

		private void _ultraToolbarsManager_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
		{
			// Suppresses the list of toolbars the manager would otherwise drop down.
			e.Cancel = true;
		}

		private void _ultraToolbarsManager_BeforeDisplayCustomizeDialog(object sender, BeforeDisplayCustomizeDialogEventArgs e)
		{
			e.Cancel = true;
		}

		#endregion

		#region IStudioWindowView Members

		public IStudioWindow StudioWindow
		{
			get => _studioWindow;
			set
			{
				_studioWindow = value;
				// The draw filter, the registration and the command bars all take this window's
				// ActionService; each assignment builds a new StudioWindowCommandBars on the top
				// dock area and the status bar.
				_ultraToolbarsManager.DrawFilter = new ToolBarsManagerDrawFilter(_studioWindow.ActionService);

				IgToolbarsManagers.RegisterToolsbarsManager(_studioWindow, _ultraToolbarsManager);

				_commandBars = new StudioWindowCommandBars(_studioWindow, _studioWindow.ActionService, _internalUIFactory, _ultraToolbarsManager, _StudioWindowForm_Toolbars_Dock_Area_Top, _ultraStatusBar);
			}
		}

		public ICommandBars CommandBars => _commandBars;

		public void LoadViews()
		{
			// BeginUpdate and EndUpdate batch the redraw while the groups are added in the order
			// of Views.Values and the active one is selected.
			_explorerBar.BeginUpdate();
			foreach (var view in StudioWindow.Views.Values)
			{
				AddViewReferenceExplorerBarGroup(view);
			}
			UpdateActiveView();
			_explorerBar.EndUpdate();
		}

		public void UpdateViewState()
		{
			_isUpdatingExplorerBar = true;
			foreach (UltraExplorerBarGroup group in _explorerBar.Groups)
			{
				// Tag holds the view stored by AddViewReferenceExplorerBarGroup.
				var view = (IView) group.Tag;

				UpdateViewState(view, group);
			}
			_isUpdatingExplorerBar = false;
		}

		public void UpdateViewState(IView view)
		{
			_isUpdatingExplorerBar = true;
			// FindExplorerBarGroup throws ArgumentException for a view that has no group.
			var group = FindExplorerBarGroup(view);

			UpdateViewState(view, group);
			_isUpdatingExplorerBar = false;
		}

		private void UpdateViewState(IView view, UltraExplorerBarGroup group)
		{
			group.Visible = view.Available;

			var oldEnabled = group.Enabled;
			group.Enabled = view.Enabled;

			// The tooltip is copied from the view's description only when the enabled state flips.
			if (oldEnabled != group.Enabled)
			{
				group.ToolTipText = view.Description;
			}
		}

		public void UpdateActiveView()
		{
			_isUpdatingExplorerBar = true;

			if (StudioWindow.ActiveView != null)
			{
				// Produces a title such as "<product description> - <view name>".
				Title = Versioning.Versions.ProductDescription + " - " + StudioWindow.ActiveView.Name;
				// Selecting and activating the group here raises ActiveGroupChanged, which the
				// flag set above makes a no-op.
				var group = FindExplorerBarGroup(StudioWindow.ActiveView);
				group.Selected = true;
				group.Active = true;

				var viewControl = StudioWindow.ActiveView.GetExplorerBarControl();
				// The view's explorer bar control is inserted only while the group container is
				// still empty, so later activations reuse it.
				if (group.Container.Controls.Count == 0 && viewControl != null)
				{
					group.Container.Padding = new Padding(0);

					var control = viewControl.GetWinformsControl();
					control.Dock = DockStyle.Fill;
					group.Container.Controls.Add(control);
				}

				// First activation of a view creates its pane, adds it to the container and binds
				// the view; later activations find it in _viewPanes.
				if (!(_viewPanes.TryGetValue(StudioWindow.ActiveView, out ViewPane viewPane)))
				{
					viewPane = new ViewPane(_applicationLookAndFeel);
					_viewPanes[StudioWindow.ActiveView] = viewPane;
					_viewControlContainer.Controls.Add(viewPane);
					viewPane.SetView(StudioWindow.ActiveView);
				}

				// Making the pane the container's active control, then invalidating and updating,
				// repaints it immediately.
				_viewControlContainer.ActiveControl = viewPane;
				_viewControlContainer.Invalidate();
				_viewControlContainer.Update();
			}
			else
			{
				Title = Versioning.Versions.ProductDescription;
				ShowNoActiveViewPanel();
			}

			_explorerBar.Refresh();
			_isUpdatingExplorerBar = false;

			// The first activation that finds the ribbon collapsed to tabs publishes nothing and
			// clears the flag.
			if (_firstViewWithTabsOnlyActivation && _ultraToolbarsManager.Ribbon.DisplayMode == RibbonDisplayMode.TabsOnly)
			{
				_firstViewWithTabsOnlyActivation = false;
				return;
			}

			// This form subscribes to RestoreRibbonEvent too, so OnRestoreRibbon reapplies the
			// mode: Full stays Full, and any other mode becomes TabsOnly.
			_eventAggregator.Publish(new RestoreRibbonEvent { WasRibbonVisible = _ultraToolbarsManager.Ribbon.DisplayMode == RibbonDisplayMode.Full });
		}

		private void Instance_ColorSchemeChanged(object sender, EventArgs e)
		{
			UpdateLookAndFeel();
		}

		private void UpdateLookAndFeel()
		{
			// Only the splitter background follows the colour scheme.
			_mainSplitContainer.BackColor = DefaultColorTable.SplitterBackColor;
		}

		private void AddViewReferenceExplorerBarGroup(IView view)
		{
			_isUpdatingExplorerBar = true;
			// Tag links the group back to its view; FindExplorerBarGroup and
			// _explorerBar_ActiveGroupChanged rely on it.
			var group = new UltraExplorerBarGroup
			{
				Text = view.Name,
				ToolTipText = view.Description,
				Tag = view,
				Visible = view.Available,
				Enabled = view.Enabled,
			};
			group.Settings.NavigationPaneCollapsedGroupAreaText = view.Name;
			// The view icon is rendered at 16x16 for small headers and 32x32 for large ones.
			group.Settings.AppearancesSmall.HeaderAppearance.Image = view.Icon.IconToBitmap(16, 16);
			group.Settings.AppearancesLarge.HeaderAppearance.Image = view.Icon.IconToBitmap(32, 32);
			_explorerBar.Groups.Add(group);
			_isUpdatingExplorerBar = false;
		}

		/// <summary>
		/// Linear search comparing each group's Tag with the given view by reference.
		/// </summary>
		private UltraExplorerBarGroup FindExplorerBarGroup(IView view)
		{
			foreach (UltraExplorerBarGroup group in _explorerBar.Groups)
			{
				if ((IView) group.Tag == view)
				{
					return group;
				}
			}

			throw new ArgumentException("There is no explorer bar group for the specified view.");
		}

		private void _explorerBar_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Tab)
			{
				// Tab moves focus forward and Shift+Tab backward, among tab stops in nested
				// controls, wrapping at the ends; the key is then marked handled.
				SelectNextControl((Control)sender, !e.Shift, true, true, true);
				e.Handled = true;
			}
		}

		private void _explorerBar_ActiveGroupChanged(object sender, GroupEventArgs e)
		{
			// Only user-driven group changes reach StudioWindow.ActiveView; the flag stays set
			// during the assignment so group changes it triggers are ignored here.
			if (!_isUpdatingExplorerBar)
			{
				_isUpdatingExplorerBar = true;
				StudioWindow.ActiveView = _explorerBar.ActiveGroup.Tag as IView;
				_isUpdatingExplorerBar = false;
			}
		}

		private void _explorerBar_MouseMove(object sender, MouseEventArgs e)
		{
			// Getting the explorer bar group header
			var header = GetLastEnteredExplorerBarGroupHeader();

			// If mouse left the previously showing tooltip, remove it
			if (_showingToolTipForHeader != null && header != _showingToolTipForHeader)
			{
				_toolTip.Hide(_showingToolTipForHeader.Control);
				_showingToolTipForHeader = null;
			}

			// Show the tooltip for a disabled group header
			if (header != null && _showingToolTipForHeader == null && !header.Enabled)
			{
				// Anchors the tooltip at the centre of the header; a header rectangle at (0, 100)
				// of size 200x30 gives the point (100, 115).
				var x = header.Rect.X + header.Rect.Width / 2;
				var y = header.Rect.Y + header.Rect.Height / 2;
				_toolTip.Show(header.Group.ToolTipText, header.Control, x, y);
				_showingToolTipForHeader = header;
			}
		}

		private UltraExplorerBarGroupHeaderUIElement GetLastEnteredExplorerBarGroupHeader()
		{
			// Locate the first group header in the chain of objects we've entered
			for (UIElement element = _explorerBar.UIElement.LastElementEntered; element != null; element = element.Parent)
			{
				if (element is UltraExplorerBarGroupHeaderUIElement header)
				{
					return header;
				}

			}

			return null;
		}

		private void _explorerBar_NavigationPaneCollapsing(object sender, NavigationPaneCollapsingEventArgs e)
		{
			// On collapse the current width is saved, the pane is pinned at 40 pixels and the
			// splitter is locked; expanding restores the saved width and unlocks it.
			_splitterDistance = _mainSplitContainer.SplitterDistance;
			_mainSplitContainer.SplitterDistance = 40;
			_mainSplitContainer.IsSplitterFixed = true;
		}

		private void _explorerBar_NavigationPaneExpanding(object sender, NavigationPaneExpandingEventArgs e)
		{
			_mainSplitContainer.SplitterDistance = _splitterDistance;
			_mainSplitContainer.IsSplitterFixed = false;
		}

		private void ShowNoActiveViewPanel()
		{
			// The placeholder panel is created once and reused whenever no view is active.
			if (_noActiveViewPanel == null)
			{
				_noActiveViewPanel = new Panel();
				_viewControlContainer.Controls.Add(_noActiveViewPanel);
			}
			_viewControlContainer.ActiveControl = _noActiveViewPanel;
		}

		private bool OnPreviewKeyDown(Keys keys)
		{
			// Returns whether the action service handled the key as a shortcut, and hands that
			// result back to the message filter.
			return StudioWindow.ActionService.ExecuteActionForShortcut(keys);
		}

		protected override void WndProc(ref Message message)
		{
			if (message.Msg == WmSettingChanged)
			{
				// Subscribers run before the base window procedure handles the message.
				WindowsSettingChanged?.Invoke(this, EventArgs.Empty);
			}
			base.WndProc(ref message);
		}

		#endregion

		#region Public properties and methods

		public string Title
		{
			get => Text;
			set => Text = value;
		}

		public IWin32Window NativeWindow => this;

		/// <summary>
		/// Hides Form.WindowState; the casts need StudioWindowFormState values to match
		/// FormWindowState.
		/// </summary>
		public new StudioWindowFormState WindowState
		{
			get => (StudioWindowFormState)base.WindowState;
			set => base.WindowState = (FormWindowState)value;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the window should be in the full-screen mode.
		/// </summary>
		/// <value><c>true</c> if in the full-screen mode; otherwise, <c>false</c>.</value>
		public bool FullScreenMode
		{
			get => _fullScreen;
			set
			{
				// Does nothing when the value is unchanged, so a second entry cannot overwrite the
				// saved layout.
				if (_fullScreen != value)
				{
					_fullScreen = value;
					if (_fullScreen)
					{
						_normalState = WindowState;
						_normalBounds = Bounds;
						_normalExplorerBarExpanded = ExplorerBarExpanded;

						// The state is set to Normal before the bounds are set, so the window can
						// take the full bounds of the screen under the cursor.
						WindowState = StudioWindowFormState.Normal;
						FormBorderStyle = FormBorderStyle.FixedSingle;
						Bounds = Screen.FromPoint(Cursor.Position).Bounds;
						TopMost = true;
						MaximizeBox = false;
						MinimizeBox = false;
						ExplorerBarExpanded = false;
					}
					else
					{
						MaximizeBox = true;
						MinimizeBox = true;
						TopMost = false;
						// The saved state is restored before the border and bounds are.
						WindowState = _normalState;
						FormBorderStyle = FormBorderStyle.Sizable;
						Bounds = _normalBounds;
						ExplorerBarExpanded = _normalExplorerBarExpanded;
					}
				}
			}
		}

		/// <summary>
		/// Allows learning/changing the splitter distance between the explorer bar and the views container.
		/// </summary>
		public int ExplorerBarSplitterDistance
		{
			// While collapsed, the split container is pinned at 40 pixels, so the saved width is
			// reported instead.
			get => ExplorerBarExpanded ? _mainSplitContainer.SplitterDistance : _splitterDistance;
			set
			{
				_splitterDistance = value;
				// While collapsed the value is only stored, and it is applied at the next
				// expansion.
				if (ExplorerBarExpanded)
				{
					_mainSplitContainer.SplitterDistance = _splitterDistance;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the explorer bar is expanded.
		/// </summary>
		/// <value>
		///     <c>true</c> if the explorer bar is expanded; otherwise, <c>false</c>.
		/// </value>
		public bool ExplorerBarExpanded
		{
			get => _explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Expanded;
			set
			{
				if (ExplorerBarExpanded != value)
				{
					_explorerBar.NavigationPaneExpandedState = value ? NavigationPaneExpandedState.Expanded : NavigationPaneExpandedState.Collapsed;
				}
			}
		}

		/// <summary>
		/// Kept up to date by the size and move handlers.
		/// </summary>
		public Rectangle SavedBounds { get; set;}

		#endregion

		#region Windows Form Designer generated code

		private IContainer components;
		private SplitContainer _mainSplitContainer;
		private UltraExplorerBar _explorerBar;
		private SingleActiveControlContainer _viewControlContainer;
		private UltraToolbarsManager _ultraToolbarsManager;
		private UltraToolbarsDockArea _StudioWindowForm_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _StudioWindowForm_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _StudioWindowForm_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _StudioWindowForm_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar _ultraStatusBar;
		private Infragistics.Win.SupportDialogs.RibbonCustomizationProvider.UltraRibbonCustomizationProvider _ultraRibbonCustomizationProvider;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StudioWindowForm));
			this._mainSplitContainer = new System.Windows.Forms.SplitContainer();
			this._explorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this._viewControlContainer = new SingleActiveControlContainer();
			this._ultraStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this._StudioWindowForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ultraRibbonCustomizationProvider = new Infragistics.Win.SupportDialogs.RibbonCustomizationProvider.UltraRibbonCustomizationProvider(this.components);
			this._StudioWindowForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._StudioWindowForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._StudioWindowForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this._mainSplitContainer)).BeginInit();
			this._mainSplitContainer.Panel1.SuspendLayout();
			this._mainSplitContainer.Panel2.SuspendLayout();
			this._mainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._explorerBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ultraStatusBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ultraToolbarsManager)).BeginInit();
			this.SuspendLayout();
			//
			// mainSplitContainer
			//
			this._mainSplitContainer.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			resources.ApplyResources(this._mainSplitContainer, "_mainSplitContainer");
			this._mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this._mainSplitContainer.Name = "_mainSplitContainer";
			//
			// mainSplitContainer.Panel1
			//
			this._mainSplitContainer.Panel1.Controls.Add(this._explorerBar);
			resources.ApplyResources(this._mainSplitContainer.Panel1, "_mainSplitContainer.Panel1");
			//
			// mainSplitContainer.Panel2
			//
			this._mainSplitContainer.Panel2.Controls.Add(this._viewControlContainer);
			resources.ApplyResources(this._mainSplitContainer.Panel2, "_mainSplitContainer.Panel2");
			//
			// _explorerBar
			//
			resources.ApplyResources(this._explorerBar, "_explorerBar");
			this._explorerBar.GroupSettings.AllowDrag = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.AllowItemUncheck = Infragistics.Win.DefaultableBoolean.False;
			this._explorerBar.GroupSettings.ItemSort = Infragistics.Win.UltraWinExplorerBar.ItemSortType.None;
			this._explorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
			this._explorerBar.ImageSizeLarge = new System.Drawing.Size(24, 24);
			this._explorerBar.Name = "_explorerBar";
			this._explorerBar.NavigationAllowGroupReorder = false;
			this._explorerBar.SettingsKey = "";
			this._explorerBar.ShowDefaultContextMenu = false;
			this._explorerBar.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
			this._explorerBar.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2007;
			//
			// _viewControlContainer
			//
			resources.ApplyResources(this._viewControlContainer, "_viewControlContainer");
			this._viewControlContainer.Name = "_viewControlContainer";
			this._viewControlContainer.ThemedBorder = true;
			//
			// _ultraStatusBar
			//
			resources.ApplyResources(this._ultraStatusBar, "_ultraStatusBar");
			this._ultraStatusBar.Name = "_ultraStatusBar";
			this._ultraStatusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.GeneralDocument;
			//
			// _StudioWindowForm_Toolbars_Dock_Area_Left
			//
			this._StudioWindowForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._StudioWindowForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this._StudioWindowForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._StudioWindowForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._StudioWindowForm_Toolbars_Dock_Area_Left, "_StudioWindowForm_Toolbars_Dock_Area_Left");
			this._StudioWindowForm_Toolbars_Dock_Area_Left.Name = "_StudioWindowForm_Toolbars_Dock_Area_Left";
			this._StudioWindowForm_Toolbars_Dock_Area_Left.ToolbarsManager = this._ultraToolbarsManager;
			//
			// _ultraToolbarsManager
			//
			this._ultraToolbarsManager.DesignerFlags = 0;
			this._ultraToolbarsManager.DockWithinContainer = this;
			this._ultraToolbarsManager.DockWithinContainerBaseType = typeof(Form);
			this._ultraToolbarsManager.SettingsKey = "";
			this._ultraToolbarsManager.ShowFullMenusDelay = 500;
			this._ultraToolbarsManager.Office2007UICompatibility = false;
			this._ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			this._ultraToolbarsManager.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndTextOnShelfOnly;
			this._ultraToolbarsManager.Ribbon.Visible = true;
			this._ultraToolbarsManager.Ribbon.FileMenuStyle = Infragistics.Win.UltraWinToolbars.FileMenuStyle.ApplicationMenu2010;
			this._ultraToolbarsManager.Ribbon.FileMenuButtonCaption = StringResources.FileMenuButtonCaption;
			//
			// _StudioWindowForm_Toolbars_Dock_Area_Right
			//
			this._StudioWindowForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._StudioWindowForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this._StudioWindowForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._StudioWindowForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._StudioWindowForm_Toolbars_Dock_Area_Right, "_StudioWindowForm_Toolbars_Dock_Area_Right");
			this._StudioWindowForm_Toolbars_Dock_Area_Right.Name = "_StudioWindowForm_Toolbars_Dock_Area_Right";
			this._StudioWindowForm_Toolbars_Dock_Area_Right.ToolbarsManager = this._ultraToolbarsManager;
			//
			// _StudioWindowForm_Toolbars_Dock_Area_Top
			//
			this._StudioWindowForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._StudioWindowForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this._StudioWindowForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._StudioWindowForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._StudioWindowForm_Toolbars_Dock_Area_Top, "_StudioWindowForm_Toolbars_Dock_Area_Top");
			this._StudioWindowForm_Toolbars_Dock_Area_Top.Name = "_StudioWindowForm_Toolbars_Dock_Area_Top";
			this._StudioWindowForm_Toolbars_Dock_Area_Top.ToolbarsManager = this._ultraToolbarsManager;
			//
			// _StudioWindowForm_Toolbars_Dock_Area_Bottom
			//
			this._StudioWindowForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._StudioWindowForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this._StudioWindowForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._StudioWindowForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._StudioWindowForm_Toolbars_Dock_Area_Bottom, "_StudioWindowForm_Toolbars_Dock_Area_Bottom");
			this._StudioWindowForm_Toolbars_Dock_Area_Bottom.Name = "_StudioWindowForm_Toolbars_Dock_Area_Bottom";
			this._StudioWindowForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this._ultraToolbarsManager;
			//
			// $this
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._mainSplitContainer);
			this.Controls.Add(this._StudioWindowForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._StudioWindowForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._StudioWindowForm_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._ultraStatusBar);
			this.Controls.Add(this._StudioWindowForm_Toolbars_Dock_Area_Top);
			this.Name = "StudioWindowForm";
			this._mainSplitContainer.Panel1.ResumeLayout(false);
			this._mainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._mainSplitContainer)).EndInit();
			this._mainSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._explorerBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ultraStatusBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ultraToolbarsManager)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region IStudioWindowForm Members
		/// <summary>
		/// These explicit interface members forward to the same-named Form events, properties and
		/// methods.
		/// </summary>
		event EventHandler IStudioWindowForm.Shown
		{
			add => Shown += value;
			remove => Shown -= value;
		}

		event EventHandler IStudioWindowForm.SizeChanged
		{
			add => this.SizeChanged += value;
			remove => this.SizeChanged -= value;
		}

		event EventHandler IStudioWindowForm.Activated
		{
			add => Activated += value;
			remove => Activated -= value;
		}

		event CancelEventHandler IStudioWindowForm.Closing
		{
			add => Closing += value;
			remove => Closing -= value;
		}

		event EventHandler IStudioWindowForm.Closed
		{
			add => Closed += value;
			remove => Closed -= value;
		}

		event EventHandler IStudioWindowForm.Load
		{
			add => Load += value;
			remove => Load -= value;
		}

		Icon IStudioWindowForm.Icon
		{
			get => Icon;
			set => Icon = value;
		}

		/// <summary>
		/// Write-only through the interface, and forwards to Form.Bounds.
		/// </summary>
		Rectangle IStudioWindowForm.Bounds
		{
			set => Bounds = value;
		}

		object IStudioWindowForm.Invoke(Delegate method)
		{
			// Runs the delegate on the window's UI thread and waits; BeginInvoke queues it without
			// waiting.
			return Invoke(method);
		}

		IAsyncResult IStudioWindowForm.BeginInvoke(Delegate method)
		{
			return BeginInvoke(method);
		}

		void IStudioWindowForm.Show()
		{
			Show();
		}

		void IStudioWindowForm.Hide()
		{
			Hide();
		}

		void IStudioWindowForm.Activate()
		{
			Activate();
		}

		void IStudioWindowForm.Close()
		{
			Close();
		}

		bool IStudioWindowForm.IsDisposed => this.IsDisposed;

		#endregion

	    /// <summary>
	    /// Raised from WndProc when Windows reports a system setting change.
	    /// </summary>
	    public event EventHandler WindowsSettingChanged;
	}
}
