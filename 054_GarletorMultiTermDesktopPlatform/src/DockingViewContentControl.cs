using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	using DockedLocation = Infragistics.Win.UltraWinDock.DockedLocation;

	/// <summary>
	/// Hosts a view's parts: docked parts as panes of an UltraDockManager, and center parts either
	/// in one panel or as tabs. It raises the view part events the host listens to. One instance
	/// handles one dock area, and its layout is stored under a setting named after that area.
	/// </summary>
	internal class DockingViewContentControl : UserControl, IDockingViewContentControl
	{
		private const string DOCKINGSTATE_SETTING_FORMAT = "DockingState_{0}";
		private readonly ILog _log = GlobalServices.LoggingService.GetLogger(typeof(DockingViewContentControl).Name);
		private readonly DockedArea _dockedArea;
		// Set for the control of a plain docking view, which has one area and no center content.
		private readonly bool _oneArea;
		private AbstractDockingView _view;
		private UltraDockManager _manager;
		private UltraTabControl _tabControl;
		private readonly PaneFlashUtility _paneFlashUtility = new PaneFlashUtility();
		private TabControlCreationFilter _tabControlCreationFilter;
		private ISettingsGroup _settings;
		private Dictionary<string, ActiveControlTracker> _tabPageTrackers;
		private IViewPartReference _singleCenterViewPart;
		private ActiveControlTracker _singleCenterViewPartTracker;
		private Dictionary<string, DockingViewPartPane> _dockingViewPartPanes;
		private bool _isSavingState;
		private System.ComponentModel.IContainer components;
		private Panel _centerPanel;
		private PaneSplitterUIElementBase _currentSplitter;

		public DockingViewContentControl()
		{
			InitializeComponent();
			_dockedArea = default(DockedArea);
			_oneArea = true;
			Init();
		}

		public DockingViewContentControl(DockedArea dockedArea)
		{
			InitializeComponent();
			_dockedArea = dockedArea;	
			Init();
		}

		private void Init()
		{
			_manager = new UltraDockManager();
			_manager.BeginInit();

			_manager.AnimationEnabled = false;

			// For the one-area control there is no center content: the panel is removed and the dock
			// areas fill the control. This happens before HostControl is set.
			if (_oneArea)
			{
				_centerPanel.Parent.Controls.Remove(_centerPanel);
				_manager.LayoutStyle = DockAreaLayoutStyle.FillContainer;
				Padding = new System.Windows.Forms.Padding(4);
			}

			_manager.HostControl = this;

			_manager.DragWindowStyle = DragWindowStyle.LayeredWindowWithIndicators;

			_manager.BorderStyleSplitterBars = UIElementBorderStyle.None;

			_manager.DrawFilter = new DockManagerDrawFilter();

			_manager.CreationFilter = new DockManagerCreationFilter(this);

			// Customizer is reached through the Resources type rather than this manager, so these
			// strings apply to every dock manager that uses it.
			var resources = Infragistics.Win.UltraWinDock.Resources.Customizer;
			resources.SetCustomizedString("ContextMenuHide", StringResources.DockingViewContentControl_CaptionContextMenu_Close);
			resources.SetCustomizedString("ContextMenuFloating", StringResources.DockingViewContentControl_CaptionContextMenu_Floating);
			resources.SetCustomizedString("ContextMenuAutoHide", StringResources.DockingViewContentControl_CaptionContextMenu_AutoHide);

			resources.SetCustomizedString("PaneButtonToolTipClose", StringResources.DockingViewContentControl_PaneButtonToolTipClose);
			resources.SetCustomizedString("PaneButtonToolTipPin", StringResources.DockingViewContentControl_PaneButtonToolTipPin);
			resources.SetCustomizedString("PaneButtonToolTipUnpin", StringResources.DockingViewContentControl_PaneButtonToolTipUnpin);
			resources.SetCustomizedString("PaneButtonToolTipMenu", StringResources.DockingViewContentControl_PaneButtonToolTipMenu);

			StudioPlatform.Studio.ApplicationLookAndFeel.ColorSchemeChanged += Instance_ColorSchemeChanged;
			UpdateLookAndFeel();

			_tabPageTrackers = new Dictionary<string, ActiveControlTracker>();
			_dockingViewPartPanes = new Dictionary<string, DockingViewPartPane>();

			_manager.EndInit();
		}

		private void Instance_ColorSchemeChanged(object sender, EventArgs e)
		{
			UpdateLookAndFeel();
		}

		private Color GetBackColor()
		{
			return Office2013ColorTable.Colors.DockAreaGradientLight;
		}

		private void UpdateLookAndFeel()
		{
			BackColor = GetBackColor();
			_centerPanel.BackColor=GetBackColor();
			// Subscribe to MouseEnterElement and MouseLeaveElement events for the related GroupPane element
			// to achieve pane area highlighting when mouse pointer enters the dockable groups 
			_manager.MouseEnterElement += _manager_MouseEnterElement;
			_manager.MouseLeaveElement += _manager_MouseLeaveElement;
			// Reset padding for dockable panes
			_manager.DefaultPaneSettings.PaddingTop = 0;

			_manager.CompressUnpinnedTabs = false;
		}

		private void _manager_MouseLeaveElement(object sender, UIElementEventArgs e)
		{
			// Both handlers record the element under the pointer (null when it is not a splitter)
			// and invalidate the previous and new one, so the splitter being left and the one
			// being entered both repaint.
			var oldSplitter = _currentSplitter;
			_currentSplitter = e.Element as PaneSplitterUIElementBase;
			oldSplitter?.Invalidate();
			_currentSplitter?.Invalidate();
		}

		private void _manager_MouseEnterElement(object sender, UIElementEventArgs e)
		{
			var oldSplitter = _currentSplitter;
			_currentSplitter = e.Element as PaneSplitterUIElementBase;
			oldSplitter?.Invalidate();
			_currentSplitter?.Invalidate();
		}

		#region IDockingViewContentControl Members

		public event ViewPartStateEventHandler ShowingViewPart;
		public event ViewPartStateEventHandler ViewPartShown;
		public event ViewPartStateEventHandler HidingViewPart;
		public event ViewPartStateEventHandler ViewPartHidden;
		public event ViewPartStateEventHandler ActivatingViewPart;
		public event ViewPartStateEventHandler ViewPartActivated;
		public event ViewPartStateCancelEventHandler DeactivatingViewPart;
		public event ViewPartStateEventHandler ViewPartDeactivated;
		public event ViewPartStateCancelEventHandler RemovingViewPart;
		public event ViewPartStateEventHandler ViewPartRemoved;
		public event ViewPartStateEventHandler ActiveViewPartChanged;

		public void Init(IViewWithParts view)
		{
			_log.Debug(new StackTrace().GetFrame(0).GetMethod().Name + @": start");

			// The view must be an AbstractDockingView; any other implementation fails this cast.
			_view = (AbstractDockingView)view;
			SuspendLayout();
			_manager.BeginUpdate();

			// only create tab control if not opening a single part
			if (_view.CenterMode == DockingViewCenterMode.TabbedViewParts)
			{
				_tabControl = new UltraTabControl();
				_tabControl.Dock = DockStyle.Fill;
				_tabControl.TabPadding = new Size(0, 0);

				_tabControlCreationFilter = new TabControlCreationFilter(this);
				_tabControl.CreationFilter = _tabControlCreationFilter;
				_tabControl.ScrollButtons = TabScrollButtons.Dynamic;
				_centerPanel.Controls.Add(_tabControl);
			}

			// Without a center mode the center panel is dropped and the docks fill the whole
			// control, as Init does for the one-area control.
			if (!_oneArea && _view.CenterMode == default(DockingViewCenterMode))
			{
				_centerPanel.Parent.Controls.Remove(_centerPanel);
				_manager.LayoutStyle = DockAreaLayoutStyle.FillContainer;
				Padding = new System.Windows.Forms.Padding(4);
			}

			PopulateViewParts(false);

			_manager.EndUpdate();
			ResumeLayout();

			// ensure that all docked view parts that are in view are up-to-date
			foreach (DockableControlPane pane in _manager.ControlPanes)
			{
				if (pane.IsInView)
				{
					EnsureDockedViewPartControl(pane);
				}
			}

			// Handlers are attached only after the initial population, so building the layout does
			// not run them. ReloadViewParts does not attach them again.
			_manager.PaneDeactivate += _manager_PaneDeactivate;
			_manager.PaneActivate += _manager_PaneActivate;
			_manager.PaneDisplayed += _manager_PaneDisplayed;
			_manager.PaneHidden += _manager_PaneHidden;

			if (_tabControl != null)
			{
				_tabControl.SelectedTabChanging += _tabControl_SelectedTabChanging;
				_tabControl.SelectedTabChanged += _tabControl_SelectedTabChanged;
			}

			_log.Debug(new StackTrace().GetFrame(0).GetMethod().Name + @": done");
		}

		/// <summary>
		/// Drops all panes and dock areas, then rebuilds them from the view's parts and the saved
		/// state.
		/// </summary>
		public void ReloadViewParts()
		{
			SuspendLayout();
			_manager.BeginUpdate();

			// Each clear is guarded separately, so one failure still lets the rebuild go on.
			try
			{
				_manager.ControlPanes.Clear();
			}
			catch (Exception exception)
			{
				_log.Error(@"ControlPanes.Clear", exception);
			}

			try
			{
				_manager.DockAreas.Clear();
			}
			catch (Exception exception)
			{
				_log.Error(@"DockAreas.Clear", exception);
			}

			// The index advances only when nothing is removed, since RemoveAt shifts the following
			// controls down. The removed hosts stay in _dockingViewPartPanes and are reused by
			// CreateViewPartPane, so their view part controls are not created again.
			for (var i = 0; i < Controls.Count; )
			{
				var control = Controls[i];

				if (control is DockingViewPartPane)
				{
					Controls.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}

			PopulateViewParts(true);
			_manager.EndUpdate();
			ResumeLayout();

			// ensure that all docked view parts that are in view are up-to-date
			foreach (DockableControlPane pane in _manager.ControlPanes)
			{
				if (pane.IsInView)
				{
					EnsureDockedViewPartControl(pane);
				}
			}

			_log.Debug(new StackTrace().GetFrame(0).GetMethod().Name + @": done");
		}

		private void PopulateViewParts(bool reload)
		{
			var viewParts = GetViewPartInsertionSequence(_view.ViewParts);

			var viewPartsGrouped = SplitViewParts(viewParts);
			var existingViewParts = viewPartsGrouped.Item1;
			var newViewParts = viewPartsGrouped.Item2;

			// Parts already named in the saved layout are added first, so LoadState can apply the
			// saved docking over them.
			foreach (var viewPartReference in existingViewParts)
			{
				if (_view.GetLayoutInfo(viewPartReference).DockedArea == _dockedArea)
				{
					AddViewPart(viewPartReference);
				}
			}

			LoadState();

			// On the first load of EditorView, docked parts of this area listed in the saved layout
			// whose panes the loaded XML did not produce are added from their layout info.
			if (_view.ViewSite.ViewReference.Id == "EditorView" && !reload)
			{
				foreach (var viewPartReference in existingViewParts)
				{
					var layoutInfo = _view.GetLayoutInfo(viewPartReference);
					if (layoutInfo.DockedArea != _dockedArea
						|| layoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center
						|| _manager.ControlPanes.Cast<DockableControlPane>().Any(controlPane => controlPane.Key == viewPartReference.Id))
					{
						continue;
					}

					AddViewPartPane(viewPartReference, layoutInfo);
				}
			}


			// Parts unknown to the saved layout are added only after it is loaded, so the XML
			// cannot displace them and they are placed from their layout info.
			foreach (var viewPartReference in newViewParts)
			{
				if (_view.GetLayoutInfo(viewPartReference).DockedArea == _dockedArea)
				{
					AddViewPart(viewPartReference);
				}
			}
		}

		/// <summary>
		/// Orders the parts so that each InsertAfter/InsertBefore target is added before the part
		/// that refers to it, which lets AddViewPartPane find its anchor pane. Each part appears
		/// once. Example: [A, B, C] where A has InsertAfter = C gives C, A, B. Only direct targets
		/// move forward; a target's own target does not.
		/// </summary>
		private IEnumerable<IViewPartReference> GetViewPartInsertionSequence(ViewPartReferenceCollection viewParts)
		{
			var orderedViewParts = new List<IViewPartReference>();
			var processedTags = new bool[viewParts.Count];
			foreach (var viewPartReference in viewParts)
			{
				var layoutInfo = _view.GetLayoutInfo(viewPartReference);
				if (!string.IsNullOrEmpty(layoutInfo.InsertAfter))
				{
					var index = viewParts.IndexOf(layoutInfo.InsertAfter);
					if (index != -1 && !processedTags[index])
					{
						orderedViewParts.Add(viewParts[index]);
						processedTags[index] = true;
					}
				}
				if (!string.IsNullOrEmpty(layoutInfo.InsertBefore))
				{
					var index = viewParts.IndexOf(layoutInfo.InsertBefore);
					if (index != -1 && !processedTags[index])
					{
						orderedViewParts.Add(viewParts[index]);
						processedTags[index] = true;
					}
				}
			}

			for (var index = 0; index < processedTags.Length; index++)
			{
				if (!processedTags[index])
				{
					orderedViewParts.Add(viewParts[index]);
				}
			}
			return orderedViewParts;
		}

		/// <summary>
		/// Item1 holds the parts whose Id is in the saved layout and Item2 the rest, both in input
		/// order. With no saved state or unreadable XML, every part counts as existing and Item2 is
		/// empty.
		/// </summary>
		private Tuple<IEnumerable<IViewPartReference>, IEnumerable<IViewPartReference>> SplitViewParts(IEnumerable<IViewPartReference> viewParts)
		{
			var existingViewPartKeys = GetExistingViewPartKeys();
			if (existingViewPartKeys != null)
			{
				var existingViewParts = new List<IViewPartReference>();
				var newViewParts = new List<IViewPartReference>();

				foreach (var viewPartReference in viewParts)
				{
					if (!existingViewPartKeys.Contains(viewPartReference.Id))
					{
						newViewParts.Add(viewPartReference);
						continue;
					}
					existingViewParts.Add(viewPartReference);
				}

				return new Tuple<IEnumerable<IViewPartReference>, IEnumerable<IViewPartReference>> (existingViewParts, newViewParts);
			}
			return new Tuple<IEnumerable<IViewPartReference>, IEnumerable<IViewPartReference>>(viewParts, new List<IViewPartReference>());
		}

		private List<string> GetExistingViewPartKeys()
		{
			try
			{
				if (Settings != null && Settings.GetSetting(DockingStateSettingId, out string xmlString))
				{
					var doc = XDocument.Parse(xmlString);
					// Collects every Key element anywhere in the saved XML, with duplicates
					// removed. Null (no setting or a parse error) differs from an empty list:
					// callers treat null as "no saved state".
					return doc.Descendants("Key").Select(el => el.Value).Distinct().ToList();
				}
			}
			catch (Exception exception)
			{
				_log.Error("Failed to get existing view part keys from docking state.", exception);
			}

			return null;
		}

		/// <summary>
		/// True means a saved layout was found, even when it failed to load and the view was reset
		/// instead. False only when there is no setting.
		/// </summary>
		public bool LoadState()
		{
			if (Settings != null && Settings.GetSetting<string>(DockingStateSettingId, out var xmlString))
			{
				try
				{
					var buffer = Encoding.UTF8.GetBytes(xmlString);
					using (var stream = new MemoryStream(buffer))
					{
						_manager.LoadFromXML(stream);
					}

					// Re-applied because loading a layout can overwrite manager properties set in
					// Init.
					_manager.AnimationEnabled = false;

					return true;
				}
				catch (Exception exception)
				{
					_log.Error("Failed to load view state, resetting to default.", exception);

					try
					{
						_view.ResetViewPartLayout(false);
					}
					catch (Exception resetException)
					{
						_log.Error("Failed to reset view state.", resetException);
					}

					return true;
				}
			}
			return false;
		}

		public void SetActiveViewPart(IViewPartReference viewPartReference)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			if (viewPartLayoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center)
			{
				if (_view.CenterMode == DockingViewCenterMode.SingleViewPart)
				{
					InternalActivateViewPart(viewPartReference);
				}
				else if (_view.CenterMode == DockingViewCenterMode.TabbedViewParts)
				{
					var tab = _tabControl.Tabs[viewPartReference.Id];
					EnsureTabbedViewPartControl(tab);
					_tabControl.SelectedTab = tab;
				}
			}
			else
			{
				var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;
				pane.Activate();
			}
		}

		public void UpdateViewPartProperties(IViewPartReference viewPartReference)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			if (viewPartLayoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center)
			{
				if (_view.CenterMode == DockingViewCenterMode.TabbedViewParts)
				{
					var tab = _tabControl.Tabs[viewPartReference.Id];
					tab.Text = viewPartReference.IsInitialized ? viewPartReference.ViewPart.ViewPartSite.Title : viewPartReference.Name;
					tab.ToolTipText = viewPartReference.Description;
				}
			}
			else
			{
				// Creates the pane if it does not exist yet. The text shows the site title once
				// the part is initialized, otherwise its name.
				var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane ?? InitializeDockedViewPart(viewPartReference);
				pane.Text = viewPartReference.Name;
				pane.Text = viewPartReference.IsInitialized ? viewPartReference.ViewPart.ViewPartSite.Title : viewPartReference.Name;
				pane.ToolTipCaption = viewPartReference.Description;
				pane.ToolTipTab = viewPartReference.Description;

				var icon = viewPartReference.Icon;
				var image = icon != null ? IconUtil.IconToBitmap(icon) : null;
				if (image != null)
				{
					pane.Settings.TabAppearance.Image = image;
				}
				else if (pane.HasSettings && pane.Settings.HasTabAppearance)
				{
					pane.Settings.TabAppearance.Image = null;
				}
			}
		}

		public void ShowViewPart(IViewPartReference viewPartReference)
		{
			ShowViewPart(viewPartReference, true);
		}

		public void ShowViewPart(IViewPartReference viewPartReference, bool selectTab)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			if (viewPartLayoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center)
			{
				if (_view.CenterMode != DockingViewCenterMode.SingleViewPart)
				{
					if (_view.CenterMode == DockingViewCenterMode.TabbedViewParts)
					{
						var tab = _tabControl.Tabs[viewPartReference.Id];
						EnsureTabbedViewPartControl(tab);
						if (selectTab)
						{
							_tabControl.SelectedTab = tab;
						}
					}
				}
			}
			else
			{
				var pane = InitializeDockedViewPart(viewPartReference);
				pane.Show();
				if (selectTab)
				{
					pane.IsSelectedTab = true;
				}
				if (pane.DockedState == DockedState.Floating && !pane.Pinned)
				{
					pane.Flyout(true, false);
				}
			}
		}

		/// <summary>
		/// Determines whether one view part can be shown without causing another view part to lose its active state.
		/// </summary>
		/// <param name="viewPartToShow">The view part to show.</param>
		/// <param name="viewPartThatCannotBeHidden">The view part that cannot be hidden.</param>
		public bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPartReference viewPartToShow,
			IViewPartReference viewPartThatCannotBeHidden)
		{
			// Null rules: nothing to show gives false, nothing to protect gives true, no pane for
			// the part to show gives false, and no pane for the protected part gives true.
			if (viewPartToShow == null) { return false; }
			if (viewPartThatCannotBeHidden == null) { return true; }

			var paneToShow = _manager.PaneFromKey(viewPartToShow.Id) as DockableControlPane;
			if (paneToShow == null) { return false; }

			var paneThatCannotBeHidden = _manager.PaneFromKey(viewPartThatCannotBeHidden.Id) as DockableControlPane;
			if (paneThatCannotBeHidden == null) { return true; }

			// view parts are each in a different parent, so showing/hiding one does not cause the other to hide
			// and does not cause it to lose its active state 
			return (paneToShow.Parent != paneThatCannotBeHidden.Parent) 
				|| !paneThatCannotBeHidden.IsSelectedTab;
		}
		
		public void FlashViewPart(IViewPartReference viewPartReference)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			// Center parts are never flashed.
			if (viewPartLayoutInfo.PreferredLocation != Desktop.Platform.DockedLocation.Center)
			{
				var pane = InitializeDockedViewPart(viewPartReference);
				// Captured before Show, which brings the pane into view. Only a pane that was out
				// of view starts flashing.
				var showFlashing = !pane.IsInView; // is not already visible - render it as taskbar button
				pane.Show();
				if (showFlashing)
				{
					_paneFlashUtility.StartFlasing(pane);
				}
				if (pane.DockedState != DockedState.Floating && !pane.Pinned)
				{
					pane.Flyout(true, false);
				}
			}
		}

		private DockableControlPane InitializeDockedViewPart(IViewPartReference viewPartReference)
		{
			var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;
			if (pane == null)
			{
				var layoutInfo = _view.GetLayoutInfo(viewPartReference);

				AddViewPartPane(viewPartReference, layoutInfo);
				pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;
			}

			EnsureDockedViewPartControl(pane);
			return pane;
		}

		public void InitializeViewPart(IViewPartReference viewPartReference)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			if (viewPartLayoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center)
			{
				if (_view.CenterMode != DockingViewCenterMode.SingleViewPart)
				{
					if (_view.CenterMode == DockingViewCenterMode.TabbedViewParts)
					{
						var tab = _tabControl.Tabs[viewPartReference.Id];
						EnsureTabbedViewPartControl(tab);
					}
				}
			}
			else
			{
				InitializeDockedViewPart(viewPartReference);
			}
		}

		/// <summary>
		/// Close leaves the pane in the manager, closed, so it can be shown again in place. Unknown
		/// Ids are ignored.
		/// </summary>
		public void HideViewPart(IViewPartReference viewPartReference)
		{
			var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;
			if (pane != null)
			{
				pane.Close();
			}
		}		

		public Control Create()
		{
			return this;
		}	
	
		public void NotifyViewPartAdded(IViewPartReference viewPartReference)
		{
			AddViewPart(viewPartReference);
		}	
	
		public void NotifyViewPartRemoved(IViewPartReference viewPartReference)
		{
			RemoveViewPart(viewPartReference);
		}

		public ISettingsGroup Settings
		{
			get { return _settings; }
			set
			{
				if (_settings != null)
				{
					_settings.SettingsChanged -= _settings_SettingsChanged;
				}
				_settings = value;
				if (_settings != null)
				{
					_settings.SettingsChanged += _settings_SettingsChanged;
				}
			}
		}

		void _settings_SettingsChanged(object sender, SettingsChangedEventArgs e)
		{
			// Only changes to this dock area's state setting made outside SaveState rebuild the
			// layout.
			if (!_isSavingState && e.SettingIds.Contains(DockingStateSettingId))
			{
				ReloadViewParts();
			}
		}

		public void SaveState()
		{
			if (Settings != null)
			{
				try
				{
					_paneFlashUtility.StopFlashingAll();
					// Writing the setting below may raise SettingsChanged; this flag stops that
					// from reloading the layout being saved. It is reset in finally so a failed
					// save does not block later reloads.
					_isSavingState = true;

					var stream = new MemoryStream();
					_manager.SaveAsXML(stream);
					// GetBuffer exposes the whole internal buffer, which can be longer than what
					// was written, so only Length bytes are decoded.
					String xml = Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);
					stream.Close();

					Settings.GetSetting<string>(DockingStateSettingId).Value = xml;
				}
				catch (Exception exception)
				{
					_log.Error(new StackTrace().GetFrame(0).GetMethod().Name, exception);
				}
				finally
				{
					_isSavingState = false;
				}
			}
		}

		/// <summary>
		/// Setting ID to use when storing dock configuration (varies by dock area).
		/// </summary>
		private string DockingStateSettingId
		{
			// One setting per dock area, e.g. DockedArea.One gives "DockingState_One".
			get { return string.Format(DOCKINGSTATE_SETTING_FORMAT, _dockedArea.ToString()); }
		}

		public void UnpinAll()
		{
			_manager.UnpinAll();
		}

		public bool IsInView(IViewPartReference viewPartReference)
		{
			var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;
			// Unknown Ids count as not in view.
			return pane?.IsInView ?? false;
		}

		public bool IsVisible(IViewPartReference viewPartReference)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			if (viewPartLayoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center)
			{
				if (_view.CenterMode != DockingViewCenterMode.TabbedViewParts)
				{
					return _singleCenterViewPart?.Id == viewPartReference.Id;
				}
				else
				{
					// In tabbed mode a part counts as visible when it has a tab, whether or not
					// that tab is selected.
					return _tabControl.Tabs[viewPartReference.Id] != null;
				}
			}
			else
			{
				var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;
				// A docked part is visible when its pane exists and is not closed.
				return pane != null && !pane.Closed;
			}
		}

		public DockingViewPartPane GetDockingViewPartPane(IViewPartReference viewPartReference)
		{
			var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;
			if (pane == null)
			{
				return null;
			}
			// Every pane built by CreateViewPartPane hosts a DockingViewPartPane, which is what
			// this cast relies on.
			return (DockingViewPartPane)pane.Control;
		}

		public IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			// tool bars cannot be displayed in the editor area
			if (viewPartLayoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center)
			{
				return null;
			}

			// Null when there is no pane or the toolbar location is None.
			var pane = GetDockingViewPartPane(viewPartReference);

			// check the view part toolbar enabled policy
			if (pane != null && _view.GetViewPartToolBarLocation(viewPartReference) == DockingViewPartToolBarLocation.ViewPartToolBarArea)
			{
				return new IgToolBarManager(_view.ViewSite.Window, pane.ToolbarsManager);
			}

			return null;
		}

		#region View part add / remove

		private void AddViewPart(IViewPartReference viewPartReference)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			// Center parts are not added when CenterMode is neither SingleViewPart nor
			// TabbedViewParts.
			if (viewPartLayoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center)
			{
				if (_view.CenterMode == DockingViewCenterMode.SingleViewPart)
				{
					AddSingleCenterViewPart(viewPartReference);
				}
				else if (_view.CenterMode == DockingViewCenterMode.TabbedViewParts)
				{
					AddViewPartTab(viewPartReference);
				}
			}
			else
			{
				AddViewPartPane(viewPartReference, viewPartLayoutInfo);
			}
		}

		private void RemoveViewPart(IViewPartReference viewPartReference)
		{
			var viewPartLayoutInfo = _view.GetLayoutInfo(viewPartReference);

			if (viewPartLayoutInfo.PreferredLocation == Desktop.Platform.DockedLocation.Center)
			{
				if (_view.CenterMode == DockingViewCenterMode.SingleViewPart)
				{
					RemoveSingleCenterViewPart(viewPartReference);
				}
				else if (_view.CenterMode == DockingViewCenterMode.TabbedViewParts)
				{
					RemoveViewPartTab(viewPartReference);
				}
			}
			else
			{
				RemoveViewPartPane(viewPartReference);
			}
		}

		/// <summary>
		/// Raises Deactivating, Deactivated, Activating, Activated, then ActiveViewPartChanged.
		/// Nothing is raised when the part is already active, and with no active part only the
		/// activation events fire.
		/// </summary>
		private void InternalActivateViewPart(IViewPartReference viewPartToActivate)
		{
			var viewPartThatIsOutOfView = _view.ActiveViewPart;
			if (viewPartThatIsOutOfView == viewPartToActivate)
			{
				// window already has focus? stop here...
				return;
			}
			if (viewPartThatIsOutOfView != null)
			{
				bool cancelled = OnDeactivatingViewPart(viewPartThatIsOutOfView);
				OnViewPartDeactivated(viewPartThatIsOutOfView);
			}

			OnActivatingViewPart(viewPartToActivate);
			OnViewPartActivated(viewPartToActivate);
			OnActiveViewPartChanged(viewPartToActivate);
		}

		#endregion

		#region Single center view part add / remove

		private void AddSingleCenterViewPart(IViewPartReference viewPartReference)
		{
			// Re-adding the same Id disposes the current view part and replaces it. A different Id
			// throws, since this mode allows only one center part.
			if (_singleCenterViewPart != null)
			{
				if (_singleCenterViewPart.Id.Equals(viewPartReference.Id))
				{
					_singleCenterViewPart.ViewPart.Dispose();
					_singleCenterViewPart = null;
				}
				else
				{
					throw new InvalidOperationException("This docking view supports only one centered view part, since its CenterMode property is set to SingleViewPart.");
				}
			}

			_singleCenterViewPart = viewPartReference;
			_singleCenterViewPartTracker = new ActiveControlTracker(_centerPanel);
			_singleCenterViewPartTracker.Activated += tracker_Activated;

			OnShowingViewPart(viewPartReference);

			_log.Debug(string.Format("Creating control for view part '{0}'", viewPartReference.Id));
			Control control = viewPartReference.ViewPart.GetControl();
			control.Dock = DockStyle.Fill;

			_centerPanel.Controls.Add(control);

			OnViewPartShown(viewPartReference);
		}

		private void RemoveSingleCenterViewPart(IViewPartReference viewPartReference)
		{
			if (OnRemovingViewPart(viewPartReference))
			{
				// Clears every control in the center panel, not only the part's own control.
				_centerPanel.Controls.Clear();
				_singleCenterViewPartTracker.Activated -= tracker_Activated;
				_singleCenterViewPartTracker.Dispose();
				_singleCenterViewPart = null;
				_singleCenterViewPartTracker = null;

				OnViewPartRemoved(viewPartReference);
			}
		}

		#endregion

		#region Tabbed center view parts

		private UltraTab AddViewPartTab(IViewPartReference viewPartReference)
		{
			// Idempotent by key: an existing tab is returned unchanged.
			if (_tabControl.Tabs.Exists(viewPartReference.Id))
			{
				return _tabControl.Tabs[viewPartReference.Id];
			}

			var tab = new UltraTab();
			tab.Key = viewPartReference.Id;
			tab.Text = viewPartReference.Name;
			tab.ToolTipText = viewPartReference.Description;

			_tabControl.Tabs.Add(tab);

			// The selection handlers, the tracker and the close button read the reference back
			// from this Tag.
			tab.TabPage.Tag = viewPartReference;

			ActiveControlTracker tracker = new ActiveControlTracker(tab.TabPage);
			tracker.Activated += tracker_Activated;
			_tabPageTrackers[viewPartReference.Id] = tracker;

			if (_tabControl.Tabs.Count == 1)
			{
				// we are adding the first tab, then make sure that it is the selected one; this will ensure that it is initialized
				EnsureTabbedViewPartControl(tab);
				_tabControl.SelectedTab = tab;
			}
			return tab;
		}

		/// <summary>
		/// Focus moving into center content activates the part shown there. In tabbed mode the
		/// close button is enabled only while a tab is selected.
		/// </summary>
		void tracker_Activated(object sender, EventArgs e)
		{
			if (_view.CenterMode == DockingViewCenterMode.SingleViewPart)
			{
				if (_singleCenterViewPart != _view.ActiveViewPart)
				{
					InternalActivateViewPart(_singleCenterViewPart);
				}
			}
			else
			{
				if (_tabControl.SelectedTab != null)
				{
					var viewPartReference = (IViewPartReference)_tabControl.SelectedTab.TabPage.Tag;
					if (viewPartReference != _view.ActiveViewPart)
					{
						InternalActivateViewPart(viewPartReference);
					}
				}
				else
				{
					OnActiveViewPartChanged(null);
				}

				if (_tabControlCreationFilter.CloseButton != null)
				{
					_tabControlCreationFilter.CloseButton.Enabled = _tabControl.SelectedTab != null;
				}
			}
		}

		private void EnsureTabbedViewPartControl(UltraTab tab)
		{
			var id = tab.Key;
			var viewPartReference = _view.ViewParts[id];
			OnShowingViewPart(viewPartReference);

			// Showing and Shown are raised on every call, but the control and the TitleChanged
			// handler are set up only once, while the page is still empty.
			if (tab.TabPage.Controls.Count == 0)
			{
				_log.Debug(string.Format("Creating control for view part '{0}'", viewPartReference.Id));

				tab.Text = viewPartReference.ViewPart.ViewPartSite.Title;
				viewPartReference.ViewPart.ViewPartSite.TitleChanged += TabbedViewPartSite_TitleChanged;
				Control control = viewPartReference.ViewPart.GetControl();
				control.Dock = DockStyle.Fill;
				tab.TabPage.Controls.Add(control);
			}

			OnViewPartShown(viewPartReference);
		}

		private void TabbedViewPartSite_TitleChanged(IViewPartSite site)
		{
			var tab = _tabControl.Tabs[site.ViewPartReference.Id];
			tab.Text = site.Title;
		}

		private void RemoveViewPartTab(IViewPartReference viewPartReference)
		{
			var tab = _tabControl.Tabs[viewPartReference.Id];

			if (OnRemovingViewPart(viewPartReference))
			{
				if (tab.TabPage.Controls.Count > 0)
				{
					viewPartReference.ViewPart.ViewPartSite.TitleChanged -= TabbedViewPartSite_TitleChanged;
				}
				_tabControl.Tabs.Remove(tab);

				var tracker = _tabPageTrackers[viewPartReference.Id];
				tracker.Activated -= tracker_Activated;
				tracker.Dispose();
				_tabPageTrackers.Remove(viewPartReference.Id);

				OnViewPartRemoved(viewPartReference);
			}
		}

		private void _tabControl_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
		{
			// While the window closes, tab changes raise no hide or show events.
			if (_view.ViewSite.Window.IsClosing)
			{
				return;
			}

			if (_tabControl.SelectedTab != null)
			{
				var viewPartReference = (IViewPartReference)_tabControl.SelectedTab.TabPage.Tag;

				// The previous tab is hidden and the new one's control created before the
				// selection actually changes.
				OnHidingViewPart(viewPartReference);
				OnViewPartHidden(viewPartReference);
			}

			if (e.Tab != null)
			{
				EnsureTabbedViewPartControl(e.Tab);
			}

		}

		private void _tabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			if (_view.ViewSite.Window.IsClosing)
			{
				return;
			}

			if (_tabControl.SelectedTab != null)
			{
				var viewPartReference = (IViewPartReference)e.Tab.TabPage.Tag;
				InternalActivateViewPart(viewPartReference);
			}
			else
			{
				OnActiveViewPartChanged(null);
			}
			
			if (_tabControlCreationFilter.CloseButton != null)
			{
				_tabControlCreationFilter.CloseButton.Enabled = _tabControl.SelectedTab != null;
			}
		}

		#endregion

		#region Docked view part panes add / remove

		/// <summary>
		/// Places a new pane for the part in one of three ways: beside an anchor pane named by
		/// InsertAfter/InsertBefore, in a new group next to that anchor, or in a dock area of its
		/// own.
		/// </summary>
		private DockableControlPane AddViewPartPane(IViewPartReference viewPartReference, DockingViewPartLayoutInfo layoutInfo)
		{
			var pane = CreateViewPartPane(viewPartReference, layoutInfo);
			var location = ConvertToDockedLocation(layoutInfo.PreferredLocation);
			var style = ConvertToChildPaneStyle(layoutInfo.PreferredGroupStyle);
			// The anchor is the InsertAfter part when that is set, otherwise the InsertBefore
			// part. The pane goes in front of the anchor whenever InsertBefore is non-empty, even
			// if InsertAfter is also set.
			var relativeToKey = !string.IsNullOrEmpty(layoutInfo.InsertAfter) ? layoutInfo.InsertAfter : layoutInfo.InsertBefore;
			var relativeToStart = !string.IsNullOrEmpty(layoutInfo.InsertBefore);

			pane.Pinned = layoutInfo.Pinned;
			pane.MinimumSize = new Size(layoutInfo.MinimumWidth, layoutInfo.MinimumHeight);

			var relativeToPane = _manager.PaneFromKey(relativeToKey) as DockableControlPane;
			// With no anchor pane (key empty, unknown or not a control pane), the pane opens a
			// dock area of its own at the preferred location.
			if (relativeToPane == null)
			{
				var dockArea = new DockAreaPane(location);
				dockArea.ChildPaneStyle = style;
				dockArea.Size = GetPaneSize(layoutInfo, location);

				dockArea.Panes.Add(pane);

				_manager.DockAreas.Add(dockArea);

				if (layoutInfo.Visible)
				{
					EnsureDockedViewPartControl(pane);
				}
			}
			else
			{
				if (layoutInfo.CreateNewGroup)
				{
					var relativeToPaneStyle = ConvertToChildPaneStyle(layoutInfo.ParentGroupStyle);

					var parent = relativeToPane.DockAreaPane;

					// Splits the anchor's dock area in two. Its current children move into one
					// group that keeps the old child style, the new pane gets a group of its own,
					// and the dock area switches to ParentGroupStyle. Example: an area holding X
					// and Y in a vertical split, with ParentGroupStyle HorizontalSide and
					// InsertAfter set, ends as a horizontal split of [group(X, Y), group(new)].
					var oldPaneGroup = new DockableGroupPane();
					oldPaneGroup.ChildPaneStyle = parent.ChildPaneStyle;

					// Snapshot taken before Clear. The loop below moves these panes into the new
					// group, so they must be captured while the dock area still holds them.
					var oldPanes = parent.Panes.All;

					parent.Panes.Clear();
					parent.ChildPaneStyle = relativeToPaneStyle;

					foreach (DockablePaneBase oldPane in oldPanes)
					{
						oldPaneGroup.Panes.Add(oldPane);
					}

					oldPaneGroup.Size = parent.Size;
					parent.Panes.Add(oldPaneGroup);

					var newPaneGroup = new DockableGroupPane();
					newPaneGroup.ChildPaneStyle = style;
					newPaneGroup.Panes.Add(pane);
					newPaneGroup.Size = GetPaneSize(layoutInfo, location);
					// Index 0 puts the new group before the old one for InsertBefore; index 1 puts
					// it after.
					parent.Panes.Insert(newPaneGroup, (relativeToStart) ? 0 : 1);
				}
				else
				{
					var parent = relativeToPane.Parent;
					var index = (relativeToStart) ? relativeToPane.Index : relativeToPane.Index + 1;
					parent.Panes.Insert(pane, index);

					if (layoutInfo.Visible)
					{
						// In a tab group only the first tab is on screen. Controls for later tabs
						// are left for PaneDisplayed to create when those tabs are selected.
						if (index == 0 || parent.ChildPaneStyle != ChildPaneStyle.TabGroup)
						{
							EnsureDockedViewPartControl(pane);
						}
					}
				}
			}

			if (!layoutInfo.Visible)
			{
				// Closed only after placement, so a hidden pane still keeps its position and
				// reappears there when shown.
				pane.Closed = true;
			}

			return pane;
		}
		/// <summary>
		/// The dock area includes its splitter bar, so the preferred size is widened along the axis
		/// facing the center. Example: PreferredWidth 200 on the left with SplitterBarWidth 4 gives
		/// a width of 204. Floating sizes are unchanged.
		/// </summary>
		private Size GetPaneSize(DockingViewPartLayoutInfo layoutInfo, DockedLocation location)
		{
			var size = new Size(layoutInfo.PreferredWidth, layoutInfo.PreferredHeight);
			switch (location)
			{
				case DockedLocation.DockedLeft:
				case DockedLocation.DockedRight:
					size.Width += _manager.SplitterBarWidth;
					break;
				case DockedLocation.DockedBottom:
				case DockedLocation.DockedTop:
					size.Height += _manager.SplitterBarWidth;
					break;
			}
			return size;
		}

		private DockableControlPane CreateViewPartPane(IViewPartReference viewPartReference, DockingViewPartLayoutInfo layoutInfo)
		{
			var pane = new DockableControlPane(viewPartReference.Id);
			pane.Key = viewPartReference.Id;
			pane.Text = viewPartReference.Name;
			pane.ToolTipCaption = viewPartReference.Description;
			pane.ToolTipTab = viewPartReference.Description;
			pane.Size = new Size(layoutInfo.PreferredWidth, layoutInfo.PreferredHeight);

			UpdateIcon(viewPartReference, pane);

			// re-use the existing docking view part pane if possible 
			DockingViewPartPane control;
			// Cached per Id, so a part that is re-added or rebuilt by ReloadViewParts keeps the
			// same host and its already created view part control.
			if (!_dockingViewPartPanes.TryGetValue(viewPartReference.Id, out control))
			{
				control = new DockingViewPartPane();
				control.Name = viewPartReference.Id;
				_dockingViewPartPanes[viewPartReference.Id] = control;
			}

			pane.Control = control;

			viewPartReference.IconChanged += DockedViewPartReference_IconChanged;
			viewPartReference.DescriptionChanged += DockingViewPartReference_DescriptionChanged;

			return pane;
		}

		private void UpdateIcon(IViewPartReference viewPartReference, DockableControlPane pane)
		{
			var icon = viewPartReference.Icon;
			// Tab images are 16 by 16. The HasSettings check below clears an old image without
			// creating a settings object for panes that never had one.
			var image = icon != null ? IconUtil.IconToBitmap(icon, 16, 16) : null;
			if (image != null)
			{
				pane.Settings.TabAppearance.Image = image;
			}
			else if(pane.HasSettings && pane.Settings.HasTabAppearance)
			{
				pane.Settings.TabAppearance.Image = null;
			}
		}

		private void DockedViewPartReference_IconChanged(IViewPartReference viewPartReference)
		{
			var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;

			if (pane != null)
			{
				UpdateIcon(viewPartReference, pane);
			}
		}

		private void DockingViewPartReference_DescriptionChanged(IViewPartReference viewPartReference)
		{
			var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;

			if(pane != null)
			{
				pane.ToolTipCaption = pane.ToolTipTab = viewPartReference.Description;
			}
		}

		/// <summary>
		/// Same contract as the tabbed case: events on every call, control created only once.
		/// Failures while creating the control are rethrown as StudioException carrying the part's
		/// name.
		/// </summary>
		private void EnsureDockedViewPartControl(DockableControlPane pane)
		{
			var viewPartReference = _view.ViewParts[pane.Key];
			OnShowingViewPart(viewPartReference);

			var control = (DockingViewPartPane)pane.Control;
			if (control.ViewPartControl == null)
			{
				_log.Debug(string.Format("Creating control for view part '{0}'", viewPartReference.Id));

				pane.Text = viewPartReference.ViewPart.ViewPartSite.Title;
				viewPartReference.ViewPart.ViewPartSite.TitleChanged += DockedViewPartSite_TitleChanged;
				Control viewPartControl = null;
				try
				{
					viewPartControl = viewPartReference.ViewPart.GetControl();
					viewPartControl.Dock = DockStyle.Fill;
				}
				catch (Exception exception)
				{
					throw new Garletor.MultiTerm.Desktop.Platform.StudioException(string.Format("Unexpected exception when creating view part control for view part {0}", viewPartReference.Name), exception);
				}

				control.ViewPartControl = viewPartControl;
			}

			OnViewPartShown(viewPartReference);
		}

		private void DockedViewPartSite_TitleChanged(IViewPartSite site)
		{
			var pane = _manager.PaneFromKey(site.ViewPartReference.Id) as DockableControlPane;
			if (pane != null)
			{
				pane.Text = site.Title;
			}
		}

		/// <summary>
		/// Center, and any other unmapped value, throws. Center parts must be routed to the tab or
		/// single-part handling before reaching this.
		/// </summary>
		private DockedLocation ConvertToDockedLocation(Desktop.Platform.DockedLocation dockedLocation)
		{
			switch (dockedLocation)
			{
				case Desktop.Platform.DockedLocation.Left: return DockedLocation.DockedLeft;
				case Desktop.Platform.DockedLocation.Right: return DockedLocation.DockedRight;
				case Desktop.Platform.DockedLocation.Bottom: return DockedLocation.DockedBottom;
				case Desktop.Platform.DockedLocation.Top: return DockedLocation.DockedTop;
				case Desktop.Platform.DockedLocation.Floating: return DockedLocation.Floating;
				default: throw new Exception("There is no DockedLocation equivalent for ViewArea.Center.");
			}
		}

		/// <summary>
		/// Any group style without a mapping throws.
		/// </summary>
		private ChildPaneStyle ConvertToChildPaneStyle(DockingGroupStyle groupStyle)
		{
			switch (groupStyle)
			{
				case DockingGroupStyle.HorizontalSplit: return ChildPaneStyle.HorizontalSplit;
				case DockingGroupStyle.VerticalSplit: return ChildPaneStyle.VerticalSplit;
				case DockingGroupStyle.Tab: return ChildPaneStyle.TabGroup;
				default: throw new Exception("There is no DockedLocation equivalent for ViewArea.Center.");
			}
		}

		private void RemoveViewPartPane(IViewPartReference viewPartReference)
		{
			var pane = _manager.PaneFromKey(viewPartReference.Id) as DockableControlPane;
			if (OnRemovingViewPart(viewPartReference))
			{
				// Removes the pane from the manager entirely, unlike HideViewPart.
				_manager.ControlPanes.Remove(pane);

				viewPartReference.IconChanged -= DockedViewPartReference_IconChanged;

				OnViewPartRemoved(viewPartReference);
			}
		}

		private void _manager_PaneDisplayed(object sender, PaneDisplayedEventArgs e)
		{
			if (_view.ViewSite.Window.IsClosing)
			{
				return;
			}

			_log.Debug("PaneDisplayed: " + e.Pane.Key);
			EnsureDockedViewPartControl(e.Pane);
		}

		private void _manager_PaneActivate(object sender, ControlPaneEventArgs e)
		{
			if (_view.ViewSite.Window.IsClosing)
			{
				return;
			}

			_log.Debug("PaneActivate: " + e.Pane.Key);

			var viewPartReference = _view.ViewParts[e.Pane.Key];

			// Activation can arrive before the pane's control exists or while the part is not
			// visible, so the control is made ready before the activation events.
			if (!viewPartReference.IsInitialized || !viewPartReference.ViewPart.ViewPartSite.IsVisible)
			{
				EnsureDockedViewPartControl(e.Pane);
			}

			InternalActivateViewPart(viewPartReference);
			_paneFlashUtility.StopFlashing(e.Pane);
		}

		private void _manager_PaneDeactivate(object sender, ControlPaneEventArgs e)
		{
			if (_view.ViewSite.Window.IsClosing)
			{
				return;
			}

			_log.Debug("PaneDeactivate: " + e.Pane.Key);
		}

		private void _manager_PaneHidden(object sender, PaneHiddenEventArgs e)
		{
			if (_view.ViewSite.Window.IsClosing)
			{
				return;
			}

			_log.Debug("PaneHidden: " + e.Pane.Key);

			// Parts never initialized have nothing to hide, so no events are raised for them.
			if (_view.ViewParts[e.Pane.Key].IsInitialized)
			{
				OnHidingViewPart(_view.ViewParts[e.Pane.Key]);
				OnViewPartHidden(_view.ViewParts[e.Pane.Key]);
			}
		}

		#endregion

		/// <summary>
		/// Returns true when no handler set cancel, meaning deactivation may go ahead.
		/// </summary>
		private bool OnDeactivatingViewPart(IViewPartReference viewPartReference)
		{
			var cancel = false;
			if (DeactivatingViewPart != null)
			{
				DeactivatingViewPart(_view, viewPartReference, ref cancel);
			}
			return !cancel;
		}

		private void OnViewPartDeactivated(IViewPartReference viewPartReference)
		{
			if (ViewPartDeactivated != null)
			{
				ViewPartDeactivated(_view, viewPartReference);
			}
		}

		private void OnActivatingViewPart(IViewPartReference viewPartReference)
		{
			if (ActivatingViewPart != null)
			{
				ActivatingViewPart(_view, viewPartReference);
			}
		}

		private void OnViewPartActivated(IViewPartReference viewPartReference)
		{
			if (ViewPartActivated != null)
			{
				ViewPartActivated(_view, viewPartReference);
			}
		}

		private void OnActiveViewPartChanged(IViewPartReference viewPartReference)
		{
			if (ActiveViewPartChanged != null)
			{
				ActiveViewPartChanged(_view, viewPartReference);
			}
		}

		private void OnHidingViewPart(IViewPartReference viewPartReference)
		{
			if (HidingViewPart != null)
			{
				HidingViewPart(_view, viewPartReference);
			}
		}

		private void OnViewPartHidden(IViewPartReference viewPartReference)
		{
			if (ViewPartHidden != null)
			{
				ViewPartHidden(_view, viewPartReference);
			}
		}

		private void OnShowingViewPart(IViewPartReference viewPartReference)
		{
			if (ShowingViewPart != null)
			{
				ShowingViewPart(_view, viewPartReference);
			}
		}

		private void OnViewPartShown(IViewPartReference viewPartReference)
		{
			if (ViewPartShown != null)
			{
				ViewPartShown(_view, viewPartReference);
			}
		}

		/// <summary>
		/// Returns true when no handler cancelled the removal.
		/// </summary>
		private bool OnRemovingViewPart(IViewPartReference viewPartReference)
		{
			var cancel = false;
			if (RemovingViewPart != null)
			{
				RemovingViewPart(_view, viewPartReference, ref cancel);
			}
			return !cancel;
		}

		private void OnViewPartRemoved(IViewPartReference viewPartReference)
		{
			if (ViewPartRemoved != null)
			{
				ViewPartRemoved(_view, viewPartReference);
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._centerPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// _centerPanel
			// 
			this._centerPanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this._centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._centerPanel.Location = new System.Drawing.Point(0, 0);
			this._centerPanel.Name = "_centerPanel";
			this._centerPanel.Size = new System.Drawing.Size(537, 408);
			this._centerPanel.TabIndex = 0;
			// 
			// DockingViewContentControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.Controls.Add(this._centerPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "DockingViewContentControl";
			this.Size = new System.Drawing.Size(537, 408);
			this.ResumeLayout(false);
		}

		#endregion

		private class TabControlCreationFilter : IUIElementCreationFilter
		{
			private readonly DockingViewContentControl _control;
			private TabDropdownButton _dropdownButton;
			private const int ButtonPadding = 3;
			private const int ButtonSize = 14;
			private const int ExtraButtonCount = 2;

			public TabControlCreationFilter(DockingViewContentControl control)
			{
				_control = control;
			}

			public CloseTabButton CloseButton { get; private set; }

			public void AfterCreateChildElements(UIElement parent)
			{
				var tabHeaderAreaUIElement = parent as TabHeaderAreaUIElement;
				if (tabHeaderAreaUIElement != null)
				{
					var tabRowUIElement = (TabRowUIElement)tabHeaderAreaUIElement.GetDescendant(typeof(TabRowUIElement));
					if (tabRowUIElement != null)
					{
						// Shrinks the tab row to make room for the two extra buttons: 2 × 3
						// padding + 2 × 14 size = 34 pixels. The scroll buttons move left by the
						// same 34.
						tabRowUIElement.Rect = new Rectangle(tabRowUIElement.Rect.X, tabRowUIElement.Rect.Y, tabRowUIElement.Rect.Width + (-ButtonPadding * ExtraButtonCount) - (ButtonSize * ExtraButtonCount), tabRowUIElement.Rect.Height);
					}

					var buttonY = tabHeaderAreaUIElement.RectInsideBorders.Y;
					// The close button sits at the right edge and the dropdown one button width
					// plus padding to its left. Example: a right edge of 500 puts the close button
					// at 486 and the dropdown at 469.
					var buttonX = tabHeaderAreaUIElement.RectInsideBorders.Right - ButtonSize;

					// move the scroll buttons a bit to the left
					var tabScrollButtonUIElement = (TabScrollButtonUIElement) tabHeaderAreaUIElement.GetDescendant(typeof (TabScrollButtonUIElement));
					tabScrollButtonUIElement?.Offset(-1 * ExtraButtonCount * (ButtonPadding + ButtonSize), 0);

					// When the header is too narrow for a button, neither button is added.
					if (buttonX >= 0)
					{
						// The button elements are created once and added again each time this
						// filter runs.
						if (CloseButton == null)
						{
							CloseButton = new CloseTabButton(_control, tabHeaderAreaUIElement);
						}

						CloseButton.Rect = new Rectangle(buttonX, buttonY, ButtonSize, ButtonSize);

						tabHeaderAreaUIElement.ChildElements.Add(CloseButton);

						buttonX = CloseButton.Rect.Left - ButtonSize - ButtonPadding;

						if (_dropdownButton == null)
						{
							_dropdownButton = new TabDropdownButton(_control, tabHeaderAreaUIElement);
						}

						_dropdownButton.Rect = new Rectangle(buttonX, buttonY, ButtonSize, ButtonSize);

						tabHeaderAreaUIElement.ChildElements.Add(_dropdownButton);
					}
				}
			}

			public bool BeforeCreateChildElements(UIElement parent)
			{
				return false;
			}
		}

		private class TabDropdownButton : ButtonUIElement
		{
			private readonly DockingViewContentControl _control;
			private readonly IContextMenu _contextMenu;

			private readonly Bitmap TabDropdown_Hot_Image = ImageResources.tabdropdown_hot;
			private readonly Bitmap TabDropdown_Image = ImageResources.tabdropdown;

			public TabDropdownButton(DockingViewContentControl control, UIElement parent) : base(parent)
			{
				_control = control;
				ElementClick += TabDropdownButton_ElementClick;
				_contextMenu = _control._view.ViewSite.CommandBars.CreateContextMenu("DockingViewTabDropdownButtonContextMenu_" + _control._view.ViewSite.ViewReference.Id); 
			}

			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				base.InitAppearance(ref appearance, ref requestedProps);

				appearance.ImageVAlign = VAlign.Middle;
				appearance.ImageHAlign = HAlign.Center;
				appearance.BorderAlpha = Alpha.UseAlphaLevel;
			}

			public override UIElementButtonStyle ButtonStyle => UIElementButtonStyle.Flat;

			protected override void DrawImage(ref UIElementDrawParams drawParams)
			{
				base.DrawImage(ref drawParams);

				var rect = drawParams.Element.RectInsideBorders;
				rect.Offset(0, -1);

				drawParams.DrawImage(IsHotTracked ? TabDropdown_Hot_Image : TabDropdown_Image, rect, false, null);
			}

			private void TabDropdownButton_ElementClick(object sender, UIElementEventArgs e)
			{
				// Actions from the previous opening are unregistered before the menu is cleared.
				// Their Ids come from part Ids, so otherwise every opening would leave the
				// previous set registered.
				foreach (ICommandBarItem item in _contextMenu.Items)
				{
					var actionItem = item as ICommandBarAction;
					if ((actionItem != null) && (actionItem.Action is IDynamicAction))
					{
						_control._view.ViewSite.Window.ActionService.UnregisterDynamicAction(actionItem.Id);
					}
				}
				_contextMenu.Clear(); 

				foreach (var centerViewPart in _control._view.CenterViewParts)
				{
					_contextMenu.Add(new ActivateViewPartAction(_control, centerViewPart));
				}

				// Opens at the button's bottom-left corner; Rect is relative to the tab control.
				_contextMenu.Show(_control._tabControl.PointToScreen(new Point(Rect.X, Rect.Bottom)));
			}

		    protected override void OnDispose()
		    {
		        base.OnDispose();
                TabDropdown_Image.Dispose();
                TabDropdown_Hot_Image.Dispose();
		    }
		}

		private class ActivateViewPartAction : AbstractDynamicAction
		{
			private readonly DockingViewContentControl _control;
			private readonly IViewPartReference _viewPartReference;

			/// <summary>
			/// Reads the part's site title, so the part must be initialized when the menu is built.
			/// </summary>
			public ActivateViewPartAction(DockingViewContentControl control, IViewPartReference viewPartReference) : base("DockingViewTabDropdownButtonContextMenuAction_" + viewPartReference.Id, viewPartReference.ViewPart.ViewPartSite.Title)
			{
				_control = control;
				_viewPartReference = viewPartReference;
				Icon = viewPartReference.Icon;
			}

			public override void Execute()
			{
				_control.SetActiveViewPart(_viewPartReference);
			}
		}

		private class CloseTabButton : ButtonUIElement, IToolTipItem
		{
			private readonly DockingViewContentControl _control;

			private readonly Bitmap CloseTab_Hot_Image = ImageResources.closetab_hot;
			private readonly Bitmap CloseTab_Image = ImageResources.closetab;

			public CloseTabButton(DockingViewContentControl control, UIElement parent) : base(parent)
			{
				_control = control;
				ToolTipItem = this;
				ElementClick += CloseTabButton_ElementClick;
			}

			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				base.InitAppearance(ref appearance, ref requestedProps);

				appearance.ImageVAlign = VAlign.Middle;
				appearance.ImageHAlign = HAlign.Center;
				appearance.BorderAlpha = Alpha.UseAlphaLevel;
			}

			public override UIElementButtonStyle ButtonStyle => UIElementButtonStyle.Flat;

			protected override void DrawImage(ref UIElementDrawParams drawParams)
			{
				base.DrawImage(ref drawParams);

				var rect = drawParams.Element.RectInsideBorders;
				rect.Offset(0, -1);

				drawParams.DrawImage(IsHotTracked ? CloseTab_Hot_Image : CloseTab_Image, rect, false, null);
			}

			private void CloseTabButton_ElementClick(object sender, UIElementEventArgs e)
			{
				// Nothing to close when no tab is selected.
				if (_control._tabControl?.SelectedTab?.TabPage?.Tag == null)
				{
					return;
				}

				var viewPartReference = (IViewPartReference)_control._tabControl.SelectedTab.TabPage.Tag;

				_control.RemoveViewPart(viewPartReference);
			}

			public ToolTipInfo GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement,
				ToolTipInfo toolTipInfoDefault)
			{
				toolTipInfoDefault.ToolTipText = StringResources.CloseDocumentButton_ToolTip;
				return toolTipInfoDefault;
			}
		}

		private class DockManagerDrawFilter : IUIElementDrawFilter
		{
			/// <summary>
			/// Always returns false, so the default drawing still runs after these appearance
			/// changes.
			/// </summary>
			public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
			{
				var paneCaptionTextAreaElement = drawParams.Element as PaneCaptionTextAreaUIElement;
				if (paneCaptionTextAreaElement != null)
				{
					// Use the DockableControlPane instance from the element's context
					var pane = (DockableControlPane)paneCaptionTextAreaElement.GetContext(typeof(DockableControlPane), true);
					// Only docked captions follow the active state; floating captions keep their
					// default color.
					if (pane != null && pane.DockedState == DockedState.Docked)
					{
						drawParams.AppearanceData.ForeColor = pane.IsActive
							 ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
					}
				}
				else if (drawParams.Element is PaneSplitterUIElementBase)
				{
					drawParams.AppearanceData.BackColor = DefaultColorTable.SplitterBackColor;
					drawParams.AppearanceData.BackColor2 = DefaultColorTable.SplitterBackColor;
				}
				else
				{
					var tabItemUIElement = drawParams.Element as TabItemUIElement;
					if (tabItemUIElement != null)
					{
						if (tabItemUIElement.Vertical)
						{
							drawParams.AppearanceData.ForeColor = SystemColors.InactiveCaptionText;
						}
					}
				}

				return false;
			}

			/// <summary>
			/// The phases returned here must match what DrawElement handles: caption text and tab
			/// items after drawing, splitters before their children.
			/// </summary>
			public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
			{
				if (drawParams.Element is PaneCaptionTextAreaUIElement)
				{
					return DrawPhase.AfterDrawElement;
				}
				if (drawParams.Element is PaneSplitterUIElementBase)
				{
					return DrawPhase.BeforeDrawChildElements;
				}
				if (drawParams.Element is TabItemUIElement)
				{
					return DrawPhase.AfterDrawElement;
				}
				return DrawPhase.None;
			}
		}

		private class DockManagerCreationFilter : IUIElementCreationFilter
		{
			private readonly DockingViewContentControl _control;

			public DockManagerCreationFilter(DockingViewContentControl control)
			{
				_control = control;
			}

			public void AfterCreateChildElements(UIElement parent)
			{
				var paneCaptionElement = parent as PaneCaptionUIElement;
				if (paneCaptionElement != null)
				{
					// Retrieve the DockableWindowUIElement from the pane caption parent element
					// since the control element is the pane text area on the caption
					var dockableWindowUIElement = paneCaptionElement.ControlElement as DockableWindowUIElement;
					// Only docked panes get the toggle button.
					if (dockableWindowUIElement != null && (dockableWindowUIElement.Pane.DockedState == DockedState.Docked))
					{
						// Create a pin button but add it to the PaneCaptionUIElement so it will not be clipped
						var toggleButton = new ToggleParentCaptionButtonUIElement(_control, paneCaptionElement,
							dockableWindowUIElement);

						var paneForm = _control.FindForm();
						var mainForm = paneCaptionElement.Control.FindForm();

						// KeyPreview is turned on and the handler attached together, so later
						// caption layouts do not attach it again. A form that already had
						// KeyPreview on never gets the handler.
						if (!mainForm.KeyPreview)
						{
							mainForm.KeyPreview = true;
							mainForm.KeyDown += paneForm_KeyDown;
						}

						const int margin = 2;

						// make the text area smaller and place the toggle button after it
						var textAreaElement = paneCaptionElement.ChildElements[1];
						var textAreaRect = textAreaElement.Rect;
						var paneCaptionRect = paneCaptionElement.RectInsideBorders;

						// Example: a caption 19 pixels high inside its borders gives an 18-pixel
						// button and a text area 24 pixels narrower (18 + 2 margin + 4).
						var toggleButtonSize = paneCaptionElement.RectInsideBorders.Height - 1;

						textAreaElement.Rect = new Rectangle(textAreaRect.X, textAreaRect.Y,
							textAreaRect.Width - toggleButtonSize - margin - 4, textAreaRect.Height);

						toggleButton.Rect = new Rectangle(textAreaElement.Rect.Right + margin,
							paneCaptionRect.Top + 1, toggleButtonSize, toggleButtonSize);

						// Inserted at index 1, right after the first child and ahead of the text
						// area.
						paneCaptionElement.ChildElements.Insert(1, toggleButton);
					}
				}
			}

			private void paneForm_KeyDown(object sender, KeyEventArgs e)
			{
				// A key pressed in the form runs the matching shortcut action. A handled key is
				// suppressed so it does not also reach the focused control.
				var executed = _control._view.ViewSite.Window.ActionService.ExecuteActionForShortcut(e.Modifiers | e.KeyCode);
				if (executed)
				{
					e.Handled = true;
					e.SuppressKeyPress = true;
				}
			}

			public bool BeforeCreateChildElements(UIElement parent)
			{
				return false;
			}
		}

		// this button has custom behavior for pin button on the ultraPanel 
		private class ToggleParentCaptionButtonUIElement : PaneCaptionButtonUIElement, IToolTipItem
		{
			private readonly PaneCaptionUIElement _paneCaptionElement;
			private readonly DockingViewContentControl _control;
			/// <summary>
			/// Shared by all instances and loaded on first use.
			/// </summary>
			private static Image _pinImage;
			private static Image _unpinImage;
			private readonly DockableWindowUIElement _windowUIElement;

			public ToggleParentCaptionButtonUIElement(DockingViewContentControl control, PaneCaptionUIElement paneCaptionElement, DockableWindowUIElement windowUIElement)
				: base(paneCaptionElement)
			{
				_control = control;
				_paneCaptionElement = paneCaptionElement;
				_windowUIElement = windowUIElement;
			}

			public override bool Enabled => true;

		    protected override void OnClick()
		    {
		        // A left click toggles whether the form holding the pane is owned by the main
		        // form. Any other click falls through to the base behavior.
		        if (leftButtonDown &&
		            Enabled
		            )
		        {
		            // We convert the floating pane to actually be a (cursorless) child of the main form.
		            if (IsUnpinned)
		            {
		                CurrentForm.Owner = MainForm;
		                CurrentForm.ShowInTaskbar = false;
		            }
		            else
		            // We convert the floating pane to actually be independent, with its own cursor and taskbar button.
		            {
		                CurrentForm.Owner = null;
		                CurrentForm.Icon = MainForm.Icon;
		                CurrentForm.ShowInTaskbar = true;
		                CurrentForm.Text = _paneCaptionElement.Parent is PaneUIElement pane ? pane.Pane.Text : MainForm.Text;
		            }

		            return;
		        }

		        base.OnClick();
		    }

		    protected override bool DrawTheme(ref UIElementDrawParams drawParams)
			{
				return Infragistics.Win.XPThemes.Explorer.DrawPinButton(
					!IsUnpinned, this.ButtonState, ref drawParams, this.Rect, drawParams.InvalidRect, true);
			}

			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				base.InitAppearance(ref appearance, ref requestedProps);

				appearance.Image = IsUnpinned ? PinImage : UnpinImage;
			}

			/// <summary>
			/// The base button's hover behavior is suppressed.
			/// </summary>
			protected override void OnMouseHover() { }

			public override IToolTipItem ToolTipItem
			{
				get { return this; }
				// The setter is ignored, so this element always supplies its own tooltip.
				set { }
			}

			private string ToolTipText
			{
				get { return !IsUnpinned ? "Unpin" : "Pin"; }
			}

			private Form CurrentForm
			{
				get { return _windowUIElement.Control.FindForm(); }
			}

			private Form MainForm
			{
				get { return _control.FindForm(); }
			}

			/// <summary>
			/// "Unpinned" means the pane's form has no owner.
			/// </summary>
			private bool IsUnpinned
			{
				get { return CurrentForm.Owner == null; }
			}

			private Image PinImage
			{
				get
				{
					if (_pinImage == null)
					{
						using (var stream = typeof(DockingViewContentControl).Module.Assembly.GetManifestResourceStream(@"Garletor.MultiTerm.Desktop.Platform.WinForms.Resources.PinButton.ico"))
						{
							var icon = new Icon(stream);
							_pinImage = IconUtil.IconToBitmap(icon);
							icon.Dispose();
						}
					}
					return _pinImage;
				}
			}

			private Image UnpinImage
			{
				get
				{
					if (_unpinImage == null)
					{
						using (var stream = typeof(DockingViewContentControl).Module.Assembly.GetManifestResourceStream(@"Garletor.MultiTerm.Desktop.Platform.WinForms.Resources.UnpinButton.ico"))
						{
							var icon = new Icon(stream);
							_unpinImage = IconUtil.IconToBitmap(icon);
							icon.Dispose();
						}
					}
					return _unpinImage;
				}
			}

			ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement,
				ToolTipInfo toolTipInfoDefault)
			{
				return new ToolTipInfo(mousePosition) {ToolTipText = ToolTipText};
			}
		}
	}
}
