/*
 * Hosts view parts as panes of an UltraDockManager and keeps that docking layout in step with a
 * settings group. BaseInit creates and configures the manager. Init then builds panes from the
 * view's insertion sequence, restores the saved XML layout and subscribes to pane activate,
 * display and hide events. SaveState writes the layout XML back under one setting id, and a change
 * to that id made elsewhere triggers ReloadViewParts, which clears and rebuilds every pane while
 * updates are suspended. Pane contents are created lazily when a pane is shown, lifecycle events
 * are raised with the view as first argument, and derived classes supply per-part add, remove,
 * show and activate logic.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Themes;
using Garletor.Platform.UI.CustomUI;
using UserControl = System.Windows.Forms.UserControl;
using DockedLocation = Infragistics.Win.UltraWinDock.DockedLocation;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Derived classes must call BaseInit before Init or any pane operation, because those use
	/// _manager and _dockingViewPartPanes, which are created there.
	/// </summary>
	internal abstract class ViewControlBase : UserControl, ICustomThemableControl
	{
		/// <summary>
		/// Setting id that holds the docking layout XML; SettingsChanged is filtered on this same
		/// id to decide whether to reload.
		/// </summary>
		private const string DOCKINGSTATE_SETTING_FORMAT = "DockingState_ContentArea";

		protected readonly ILogger<ViewControlBase> _log;
		protected readonly IStudioWindow _studioWindow;
		protected readonly IActionService _actionService;
		protected readonly IApplicationLookAndFeel _applicationLookAndFeel;

		/// <summary>
		/// Assigned in Init; every lookup of a view part by pane key goes through its ViewParts
		/// indexer.
		/// </summary>
		protected AbstractDockingView _view;
		protected UltraDockManager _manager;

		private ISettingsGroup _settings;
		
		/// <summary>
		/// Content panes keyed by view-part id; CreateViewPartPane reuses an entry when one exists,
		/// so a reload keeps the same DockingViewPartPane and any control already created inside
		/// it.
		/// </summary>
		protected Dictionary<string, DockingViewPartPane> _dockingViewPartPanes;

		// The ContentPanePartRequired event from the DockManager isn't raised if forms are
		// shown programmatically in the PaneDisplayed event (presumably because the ChildPaneStyle
		// is HorizonalCarousel). We use a boolean to prevent modifying the settings when we
		// shouldn't, i.e. when Studio is closing.
		private bool _isSavingState;
		/// <summary>
		/// Pairs SuspendUpdates with ResumeUpdates; each throws if called in the wrong state.
		/// </summary>
		private bool _updatesSuspended;
		/// <summary>
		/// Tracks panes flashed by FlashViewPart; flashing stops when a pane is activated and for
		/// all panes before a save.
		/// </summary>
		private readonly PaneFlashUtility _paneFlashUtility = new PaneFlashUtility();
		/// <summary>
		/// Splitter element last reported by a mouse enter or leave event, kept so the old and the
		/// new splitter can both be repainted.
		/// </summary>
		private PaneSplitterUIElementBase _currentSplitter;

		public ViewControlBase(ILogger<ViewControlBase> log, IStudioWindow studioWindow, IActionService actionService, IApplicationLookAndFeel applicationLookAndFeel)
		{
			_log = log;
			_studioWindow = studioWindow;
			_actionService = actionService;
			_applicationLookAndFeel = applicationLookAndFeel;
		}

		protected void BaseInit()
		{
			// BeginInit and EndInit bracket all configuration below, including the first
			// UpdateLookAndFeel call.
			_manager = new UltraDockManager();
			_manager.BeginInit();

			// don't animate anything for now. doesn't work with availability notifier
			_manager.AnimationEnabled = false;
			_manager.HostControl = this;

			_manager.DragWindowStyle = DragWindowStyle.Office2007ProStyle;
			_manager.BorderStyleSplitterBars = UIElementBorderStyle.None;
			
			// Custom drawing all onsandpank localisation: get already founds strings and set new one
			_manager.DrawFilter = new DockManagerDrawFilter();
			_manager.CreationFilter = new DockManagerCreationFilter(this, _actionService);

			// The customizer is reached through a static property rather than through _manager, so
			// these replacement captions and tooltips are not tied to this manager instance.
			var customizer = Infragistics.Win.UltraWinDock.Resources.Customizer;
			customizer.SetCustomizedString("ContextMenuHide", StringResources.DockingViewContentControl_CaptionContextMenu_Close);
			customizer.SetCustomizedString("ContextMenuFloating", StringResources.DockingViewContentControl_CaptionContextMenu_Floating);
			customizer.SetCustomizedString("ContextMenuAutoHide", StringResources.DockingViewContentControl_CaptionContextMenu_AutoHide);
			customizer.SetCustomizedString("PaneButtonToolTipClose", StringResources.DockingViewContentControl_PaneButtonToolTipClose);
			customizer.SetCustomizedString("PaneButtonToolTipPin", StringResources.DockingViewContentControl_PaneButtonToolTipPin);
			customizer.SetCustomizedString("PaneButtonToolTipUnpin", StringResources.DockingViewContentControl_PaneButtonToolTipUnpin);
			customizer.SetCustomizedString("PaneButtonToolTipMenu", StringResources.DockingViewContentControl_PaneButtonToolTipMenu);
			// Custom drawing all onsandpank localisation

			_applicationLookAndFeel.ColorSchemeChanged += Instance_ColorSchemeChanged;
			UpdateLookAndFeel();
			_dockingViewPartPanes = new Dictionary<string, DockingViewPartPane>();

			_manager.EndInit();
		}

		private void Instance_ColorSchemeChanged(object sender, EventArgs e)
		{
			UpdateLookAndFeel();
		}

		private void UpdateLookAndFeel()
		{
			// Removing the handlers before adding them keeps exactly one subscription of each,
			// even though this method runs again on every colour scheme change.
			_manager.MouseEnterElement -= _manager_MouseElement;
			_manager.MouseLeaveElement -= _manager_MouseElement;
			BackColor = Office2013ColorTable.Colors.DockAreaGradientLight;
			_manager.MouseEnterElement += _manager_MouseElement;
			_manager.MouseLeaveElement += _manager_MouseElement;
			_manager.DefaultPaneSettings.PaddingTop = 0;
			_manager.CompressUnpinnedTabs = false;
		}

		/// <summary>
		/// Enter and leave events both land here. The new element is stored if it is a splitter,
		/// otherwise null, and both old and new are invalidated. Moving from splitter A onto a tab
		/// invalidates A and leaves _currentSplitter null.
		/// </summary>
		private void _manager_MouseElement(object sender, UIElementEventArgs e)
		{
			var previousSplitter = _currentSplitter;
			_currentSplitter = e.Element as PaneSplitterUIElementBase;

			if (previousSplitter != null)
			{
				previousSplitter.Invalidate(true);
			}

			if (_currentSplitter != null)
			{
				_currentSplitter.Invalidate(true);
			}
		}

		#region IViewControl Members

		public event ViewPartStateEventHandler ShowingViewPart;
		public event ViewPartStateEventHandler ViewPartShown;
		public event ViewPartStateEventHandler ViewPartHidden;
		public event ViewPartStateEventHandler ViewPartActivated;
		public event ViewPartStateCancelEventHandler ViewPartDeactivated;
		public event ViewPartStateCancelEventHandler RemovingViewPart;
		public event ViewPartStateEventHandler ViewPartRemove;
		public event ViewPartStateEventHandler ViewPartRemoved;
		public event ViewPartStateEventHandler ActiveViewPartChanged;

		public virtual void Init(IViewWithParts view)
		{
			// Throws InvalidCastException if the view is not an AbstractDockingView.
			_view = (AbstractDockingView)view;

			PopulateViewParts();
			// Panes restored as visible get their content created now; hidden ones wait for
			// PaneDisplayed or PaneActivate.
			foreach (DockableControlPane pane in _manager.ControlPanes)
			{
				if (pane.IsInView)
				{
					EnsureDockedViewPartControl(pane);
				}
			}

			// Handlers are attached only after population, so events raised while panes are built
			// and restored do not reach them.
			_manager.PaneActivate += _manager_PaneActivate;
			_manager.PaneDisplayed += _manager_PaneDisplayed;
			_manager.PaneHidden += _manager_PaneHidden;
		}

		public void ReloadViewParts()
		{
			// Detached so that clearing and rebuilding panes does not run the display, activate or
			// hide handlers.
			_manager.PaneActivate -= _manager_PaneActivate;
			_manager.PaneDisplayed -= _manager_PaneDisplayed;
			_manager.PaneHidden -= _manager_PaneHidden;

			// SuspendUpdates throws if updates are already suspended, so a reload must never start
			// while another is in progress. Updates are resumed and handlers attached again even
			// if PopulateViewParts throws.
			SuspendUpdates();
			try
			{
				// Failures while clearing are logged and swallowed so the rebuild still runs.
				_manager.ControlPanes.Clear();
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "ControlPanes.Clear");
			}
			try
			{
				_manager.DockAreas.Clear();
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "DockAreas.Clear");
			}
			// Walks from the end so that RemoveAt does not shift controls that have not been
			// checked yet.
			for (int i = Controls.Count - 1; i > 0; i--)
			{
				if (Controls[i] is DockingViewPartPane)
				{
					Controls.RemoveAt(i);
				}
			}

			try
			{
				PopulateViewParts();
			}
			finally
			{
				ResumeUpdates();

				_manager.PaneActivate += _manager_PaneActivate;
				_manager.PaneDisplayed += _manager_PaneDisplayed;
				_manager.PaneHidden += _manager_PaneHidden;
			}
		}

		private void SuspendUpdates()
		{
			if (_updatesSuspended)
			{
				throw new Exception("Updates already suspended.");
			}

			// Hides the control for the whole rebuild; ResumeUpdates undoes these steps in reverse
			// order.
			SuspendLayout();
			_manager.SuspendLayout();
			_manager.BeginUpdate();
			Visible = false;
			_updatesSuspended = true;
		}

		private void ResumeUpdates()
		{
			if (!_updatesSuspended)
			{
				throw new Exception("Updates not suspended.");
			}

			_manager.EndUpdate();
			_manager.ResumeLayout();
			Visible = true;
			ResumeLayout();

			_updatesSuspended = false;
		}

		private void PopulateViewParts()
		{
			// Item1 of the split holds the parts treated as already present in the saved layout,
			// Item2 the rest. Existing parts get panes before LoadState so the restored XML has
			// panes with those keys; the rest are added afterwards from their own layout info.
			var sequence = ViewOperation.GetViewPartInsertionSequence(_view);

			var existingViewPartKeys = GetExistingViewPartKeys();
			var splitSequence = ViewOperation.SplitViewParts(sequence, existingViewPartKeys);
			var existingItems = splitSequence.Item1;
			var newItems = splitSequence.Item2;

			// Add existing groups
			foreach (var viewPart in existingItems)
			{
				// Parts flagged LoadedOnDemand get no pane here, even if the saved layout names
				// them.
				if (!viewPart.Metadata.Flags.HasFlag(ViewPartMetadataFlags.LoadedOnDemand))
				{
					AddViewPart(viewPart);
				}
			}

			LoadState();

			// Add new groups
			foreach (var viewPart in newItems)
			{
				AddViewPart(viewPart);
			}

			// Update panes with new view part data
			foreach (var viewPart in sequence)
			{
				if (!(_manager.PaneFromKey(viewPart.Metadata.Id) is DockableControlPane pane)) continue;
				pane.Text = viewPart.Title;
				pane.ToolTipTab = viewPart.Description;
				pane.ToolTipCaption = viewPart.Description;
			}
		}

		/// <summary>
		/// Collects the distinct values of every Key element at any depth of the saved XML. Returns
		/// null when there are no settings, no saved value, or the XML fails to parse, which is
		/// logged.
		/// </summary>
		private IEnumerable<string> GetExistingViewPartKeys()
		{
			try
			{
				if (Settings != null && Settings.GetSetting(DOCKINGSTATE_SETTING_FORMAT, out string state))
				{
					var doc = XDocument.Parse(state);
					return doc.Descendants("Key").Select(el => el.Value).Distinct();
				}
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Failed to get existing view part keys from docking state.");
			}

			return null;
		}

		/// <summary>
		/// Restores the user view state
		/// </summary>
		public void LoadState()
		{
			// Without settings or a saved value nothing is loaded and the layout built by
			// AddViewPart stays as it is.
			if (Settings != null && Settings.GetSetting(DOCKINGSTATE_SETTING_FORMAT, out string state))
			{
				try
				{
					// LoadFromXML reads a stream, so the saved string is encoded as UTF-8,
					// matching how SaveState decodes it.
					var bytes = Encoding.UTF8.GetBytes(state);
					using (var stream = new MemoryStream(bytes))
					{
						_manager.LoadFromXML(stream);
					}

					// Reapplies the BaseInit choice of no animation after the load.
					_manager.AnimationEnabled = false;
				}
				catch (Exception e)
				{
					// A failed load falls back to the view's default layout; errors from the load
					// or the reset are logged, not rethrown.
					_log.LogError(e, "Failed to load view state, resetting to default.");
					try
					{
						_view.ResetViewPartLayout();
					}
					catch (Exception ex)
					{
						_log.LogError(ex, "Failed to reset view state.");
					}
				}
			}
		}

		/// <summary>
		/// Cases in order: nothing to show gives false; nothing protected gives true; no pane for
		/// the part to show gives false; no pane for the protected part gives true. Otherwise
		/// showing is allowed when the panes have different parents or the protected pane is not
		/// the selected tab. Two tabs in one group with the protected one selected give false.
		/// </summary>
		public bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPart viewPartToShow, IViewPart viewPartThatCannotBeHidden)
		{
			if (viewPartToShow == null)
			{
				return false;
			}

			if (viewPartThatCannotBeHidden == null)
			{
				return true;
			}

			if (!(_manager.PaneFromKey(viewPartToShow.Metadata.Id) is DockableControlPane paneToShow))
			{
				return false;
			}

			if (!(_manager.PaneFromKey(viewPartThatCannotBeHidden.Metadata.Id) is DockableControlPane paneThatCannotBeHidden))
			{
				return true;
			}

			return paneToShow.Parent != paneThatCannotBeHidden.Parent || !paneThatCannotBeHidden.IsSelectedTab;
		}

		public void FlashViewPart(IViewPart viewPart)
		{
			var layoutInfo = _view.GetLayoutInfo(viewPart);
			// Parts whose preferred location is Float are not flashed or shown here.
			if (layoutInfo.PreferredLocation != Garletor.Desktop.Platform.DockedLocation.Float)
			{
				var viewPartPane = InitializeDockedViewPart(viewPart);

				// Read before Show, so only a pane that was not already in view starts flashing.
				var shouldFlash = !viewPartPane.IsInView;
				viewPartPane.Show();
				if (shouldFlash)
				{
					_paneFlashUtility.StartFlasing(viewPartPane);
				}
				// A docked pane that is unpinned is shown by flying it out; the call is marshalled
				// with Invoke onto the control's thread.
				if (viewPartPane.DockedState != DockedState.Floating && viewPartPane.Pinned == false)
				{
					Invoke(new Action(() => viewPartPane.Flyout(true, false)));
				}
			}
		}

		/// <summary>
		/// Initialize the pane and content of a viewpart if this has not already been done.
		/// </summary>
		protected DockableControlPane InitializeDockedViewPart(IViewPart viewPart)
		{
			// Since this method can occur via an action (from a viewpart on another thread 
			// so we need to invoke it.
			if (InvokeRequired)
			{
				// Re-enters this method on the UI thread and returns its result.
				return (DockableControlPane)Invoke(new Func<IViewPart, DockableControlPane>(InitializeDockedViewPart), viewPart);
			}

			// Actually add the view part to the view
			// Create pane if it doesn't exist
			var pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;

			// A missing pane is built from the view's layout info, then fetched again by key.
			if (pane == null)
			{
				var layoutInfo = _view.GetLayoutInfo(viewPart);
				AddViewPartPane(viewPart, layoutInfo);
				pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
			}

			// Ensure control is added
			EnsureDockedViewPartControl(pane);

			return pane;
		}

		/// <summary>
		/// Hide a view part in the user view
		/// </summary>
		/// <param name="viewPart">The view part</param>
		public void HideViewPart(IViewPart viewPart)
		{
			// Ids without a pane are ignored.
			if (_manager.PaneFromKey(viewPart.Metadata.Id) is DockableControlPane pane)
			{
				pane.Close();
			}
		}

		public void NotifyViewPartAdded(IViewPart viewPart)
		{
			AddViewPart(viewPart);
		}

		public void NotifyViewPartRemoved(IViewPart viewPart)
		{
			RemoveViewPart(viewPart);
		}

		public abstract void SetActiveViewPart(IViewPart viewPart);

		#endregion

		#region ILayoutSerializerHook Members

		/// <summary>
		/// The setter moves the SettingsChanged subscription from the old group to the new one.
		/// Null is allowed and turns LoadState and SaveState into no-ops.
		/// </summary>
		public ISettingsGroup Settings
		{
			get => _settings;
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

		private void _settings_SettingsChanged(object sender, SettingsChangedEventArgs e)
		{
			// SaveState writes this same id, so without _isSavingState its own write could rebuild
			// every pane.
			if (!_isSavingState && e.SettingIds.Contains(DOCKINGSTATE_SETTING_FORMAT))
			{
				ReloadViewParts();
			}
		}

		/// <summary>
		/// Saves the user view state
		/// </summary>
		public void SaveState()
		{
			if (Settings != null)
			{
				try
				{
					// Stop flashing before saving state, because we don't want stuff to be saved in already flashed state
					_paneFlashUtility.StopFlashingAll();

					_isSavingState = true;
					var memoryStream = new MemoryStream();
					_manager.SaveAsXML(memoryStream);
					// GetBuffer returns the stream's backing array, which can be longer than the
					// data written, so only Length bytes are decoded.
					var state = Encoding.UTF8.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
					memoryStream.Close();
					Settings.GetSetting<string>(DOCKINGSTATE_SETTING_FORMAT).Value = state;
				}
				catch (Exception ex)
				{
					// The message is the name of the current method, taken from the stack.
					_log.LogError(ex, new StackTrace().GetFrame(0).GetMethod().Name);
				}
				finally
				{
					// Cleared in finally so a failed save does not block later reloads.
					_isSavingState = false;
				}
			}
		}
		#endregion

		public void UnpinAll()
		{
			_manager.UnpinAll();
		}

#region Private

		#region ViewOperation Helpers

		public bool IsInView(IViewPart viewPart)
		{
			// False when the view part has no pane.
			return _manager.PaneFromKey(viewPart.Metadata.Id) is DockableControlPane pane && pane.IsInView;
		}

		/// <summary>
		/// Returns null for parts that prefer Float and for parts without a pane; otherwise wraps
		/// the toolbars manager of the part's content pane.
		/// </summary>
		public IToolBarManager CreateViewPartToolBarManager(IViewPart viewPart)
		{
			var layoutInfo = _view.GetLayoutInfo(viewPart);
			if (layoutInfo.PreferredLocation == Garletor.Desktop.Platform.DockedLocation.Float)
			{
				return null;
			}

			var pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
			var viewPartPane = pane != null ? (DockingViewPartPane)pane.Control : null;
			if (viewPartPane == null)
			{
				return null;
			}

			return new IgToolBarManager(_studioWindow, viewPartPane.ToolbarsManager);
		}

		#endregion

		#region View Operation

		/// <summary>
		/// Internal code for activating a view part, which will ignore any events registered for ActiveViewPartChanging.
		/// </summary>
		/// <param name="viewPartToActivate">The view part to activate</param>
		protected void InternalActivateViewPart(IViewPart viewPartToActivate)
		{
			// Already active means nothing is raised. A ViewPartDeactivated subscriber can veto
			// the switch by setting cancel; only then are ViewPartActivated and
			// ActiveViewPartChanged skipped.
			var activeViewPart = _view.ActiveViewPart;

			if (activeViewPart == viewPartToActivate)
			{
				return;
			}

			if (activeViewPart != null)
			{
				// Can we deactivate the current active view part
				var cancel = false;
				ViewPartDeactivated?.Invoke(_view, activeViewPart, ref cancel);

				// Cannot deactivate the current active view
				if (cancel) return;
			}

			_log.LogDebug("ActivatingViewPart: " + viewPartToActivate.Metadata.Id);
			ViewPartActivated?.Invoke(_view, viewPartToActivate);
			OnActiveViewPartChanged(viewPartToActivate);
		}

		#endregion

		
		
		/// <summary>
		/// Add a view part to the view
		/// </summary>
		/// <param name="viewPart">View part to add</param>
		/// <param name="layoutInfo">Layout info</param>
		/// <returns>The pane used by the view part</returns>
		protected DockableControlPane AddViewPartPane(IViewPart viewPart, DockingViewPartLayoutInfo layoutInfo)
		{
			var pane = CreateViewPartPane(viewPart, layoutInfo);

			var location = ViewOperation.ConvertToDockedLocation(layoutInfo.PreferredLocation);
			var childPaneStyle = ViewOperation.ConvertToChildPaneStyle(layoutInfo.PreferredGroupStyle);

			// InsertAfter wins when set, otherwise InsertBefore names the sibling. insertAsFirst
			// is true whenever InsertBefore is set, which puts the new pane or group before the
			// sibling.
			var insertAfter = !string.IsNullOrEmpty(layoutInfo.InsertAfter) ? layoutInfo.InsertAfter : layoutInfo.InsertBefore;
			var insertAsFirst = !string.IsNullOrEmpty(layoutInfo.InsertBefore);

			pane.Pinned = layoutInfo.Pinned;
			pane.MinimumSize = new Size(layoutInfo.MinimumWidth, layoutInfo.MinimumHeight);

			// When no pane matches the sibling key, the part starts a new dock area of its own.
			var siblingPane = _manager.PaneFromKey(insertAfter) as DockableControlPane;

			// First pane in the group
			if (siblingPane == null)
			{
				var newDockArea = new DockAreaPane(location)
				{
					ChildPaneStyle = childPaneStyle
				};
				// Sized with GetPaneSize so the splitter bar does not eat into the preferred size.
				newDockArea.Size = GetPaneSize(layoutInfo, location);

				newDockArea.Panes.Add(pane);
				_manager.DockAreas.Add(newDockArea);

				if (layoutInfo.Visible)
				{
					EnsureDockedViewPartControl(pane);
				}
			}
			// New group
			else if (layoutInfo.CreateNewGroup)
			{
				// Splits the sibling's dock area in two. Tabbed area [A,B] plus new C with
				// InsertBefore A and CreateNewGroup becomes [Group(C), Group(A,B)]: the old panes
				// keep the area's former child style inside their own group, the area takes
				// ParentGroupStyle, and C's group uses its preferred style.
				var parentChildPaneStyle = ViewOperation.ConvertToChildPaneStyle(layoutInfo.ParentGroupStyle);
				var dap = siblingPane.DockAreaPane;
				var newDockableGroup = new DockableGroupPane
				{
					ChildPaneStyle = dap.ChildPaneStyle
				};

				// The existing panes are read before Clear and added back into the new group
				// afterwards.
				var allPanes = dap.Panes.All;
				dap.Panes.Clear();
				dap.ChildPaneStyle = parentChildPaneStyle;
				foreach (DockablePaneBase viewPartReferencePane in allPanes)
				{
					newDockableGroup.Panes.Add(viewPartReferencePane);
				}

				newDockableGroup.Size = dap.Size;
				dap.Panes.Add(newDockableGroup);

				var dockableGroup = new DockableGroupPane
				{
					ChildPaneStyle = childPaneStyle
				};

				dockableGroup.Panes.Add(pane);
				dockableGroup.Size = GetPaneSize(layoutInfo, location);

				// Index 0 puts the new group before the group holding the old panes, index 1 after
				// it.
				dap.Panes.Insert(dockableGroup, insertAsFirst ? 0 : 1);
			}
			// Existing group
			else
			{
				var parent = siblingPane.Parent;
				var isTabGroup = parent.ChildPaneStyle == ChildPaneStyle.TabGroup;
				// Inserting at the sibling's index places the pane before it; index plus one
				// places it right after.
				var index = insertAsFirst ? siblingPane.Index : (siblingPane.Index + 1);
				parent.Panes.Insert(pane, index);
				if (layoutInfo.Visible)
				{
					// In a tab group only a pane at index 0 gets its content now; other tabs get
					// theirs when displayed or activated.
					if ((index == 0) || !isTabGroup)
					{
						EnsureDockedViewPartControl(pane);
					}
				}
			}

			// Applies to all three branches, so an invisible part always ends up closed.
			pane.Closed = !layoutInfo.Visible;

			return pane;
		}

		/// <summary>
		/// The pane key and the cached content pane both use the view part id. Icon and description
		/// handlers are attached each time a pane is created for the part.
		/// </summary>
		private DockableControlPane CreateViewPartPane(IViewPart viewPart, DockingViewPartLayoutInfo layoutInfo)
		{
			var pane = new DockableControlPane(viewPart.Metadata.Id)
			{
				Key = viewPart.Metadata.Id, // same as control id
				Text = viewPart.Title,
				ToolTipCaption = viewPart.Description,
				ToolTipTab = viewPart.Description,
				Size = new Size(layoutInfo.PreferredWidth, layoutInfo.PreferredHeight)
			};

			ViewOperation.UpdateIcon(viewPart, pane);

			if (!_dockingViewPartPanes.TryGetValue(viewPart.Metadata.Id, out var dockingViewPartPane))
			{
				dockingViewPartPane = new DockingViewPartPane(_applicationLookAndFeel)
				{
					Name = viewPart.Metadata.Id
				};
				_dockingViewPartPanes[viewPart.Metadata.Id] = dockingViewPartPane;
			}

			pane.Control = dockingViewPartPane;
			viewPart.IconChanged += DockedViewPartReference_IconChanged;
			viewPart.DescriptionChanged += DockingViewPartReference_DescriptionChanged;


			return pane;
		}

		/// <summary>
		/// Get the dimensions to use for a pane.
		/// </summary>
		private Size GetPaneSize(DockingViewPartLayoutInfo layoutInfo, DockedLocation location)
		{
			// Adds the splitter width along the docking axis only. A 250x400 preference docked
			// left with a splitter width of 4 gives 254x400; other locations keep the preferred
			// size.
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

		#region DockedViewPartReference event handlers

		private void DockedViewPartReference_IconChanged(IViewPart viewPart)
		{
			// Parts without a pane are ignored; the same holds for the description and title
			// handlers below.
			var pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
			if (pane != null)
			{
				ViewOperation.UpdateIcon(viewPart, pane);
			}
		}

		private void DockingViewPartReference_DescriptionChanged(IViewPart viewPart)
		{
			var pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;

			if (pane != null)
			{
				pane.ToolTipCaption = pane.ToolTipTab = viewPart.Description;
			}
		}

		#endregion

		#region DockedViewPartSite event handlers

		private void DockedViewPartSite_TitleChanged(IViewPart viewPart)
		{
			var pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
			if (pane != null)
			{
				pane.Text = viewPart.Title;
			}
		}
		#endregion

		#region Control add/remove

		private void EnsureDockedViewPartControl(DockableControlPane pane)
		{
			// Raises ShowingViewPart, creates the part's control only when the content pane has
			// none, then raises ViewPartShown on every call. A failure while creating the control
			// is rethrown as StudioException naming the part id.
			var dockingViewPart = _view.ViewParts[pane.Key];
			OnShowingViewPart(dockingViewPart);

			var viewPartPane = (DockingViewPartPane)pane.Control;
			var needToReloadControl = viewPartPane.ViewPartControl == null;
			if (needToReloadControl)
			{
				_log.LogDebug("Creating control for view part '{0}'", dockingViewPart.Metadata.Id);

				Control control = null;
				try
				{
					control = dockingViewPart.GetControl().GetWinformsControl();
					control.Dock = DockStyle.Fill;
				}
				catch (Exception e)
				{
                    throw new StudioException(string.Format("Unexpected exception when creating view part control for view part {0}", dockingViewPart.Metadata.Id), e);
				}

				viewPartPane.ViewPartControl = control;
			}

			OnViewPartShown(dockingViewPart);

			// Title and TitleChanged subscription are set only when the control was just created,
			// so repeated shows add no further subscriptions.
			if (needToReloadControl)
			{
				pane.Text = dockingViewPart.Title;
				dockingViewPart.TitleChanged += DockedViewPartSite_TitleChanged;
			}
		}

		protected void RemoveViewPartPane(IViewPart viewPart)
		{
			// Removes the pane, detaches the icon handler, then raises RemovingViewPart followed
			// by ViewPartRemoved.
			var pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
			_manager.ControlPanes.Remove(pane);
			viewPart.IconChanged -= DockedViewPartReference_IconChanged;
			OnRemovingViewPart(viewPart);
			OnViewPartRemoved(viewPart);
		}

		#endregion

		#region Event Handlers

		private void _manager_PaneDisplayed(object sender, PaneDisplayedEventArgs e)
		{
			// These handlers do nothing while the studio window is closing, so shutdown creates no
			// controls and raises no view-part events.
			if (_studioWindow.IsClosing)
			{
				return;
			}

			_log.LogDebug("PaneDisplayed: " + e.Pane.Key);
			EnsureDockedViewPartControl(e.Pane);
		}

		private void _manager_PaneActivate(object sender, ControlPaneEventArgs e)
		{
			if (_studioWindow.IsClosing)
			{
				return;
			}

			_log.LogDebug("PaneActivate: " + e.Pane.Key);
			var viewPart = _view.ViewParts[e.Pane.Key];
			// A part activated while not visible gets its content created before activation events
			// are raised.
			if (!viewPart.IsVisible)
			{
				EnsureDockedViewPartControl(e.Pane);
			}
			InternalActivateViewPart(viewPart);

			// Activation ends any flashing started by FlashViewPart.
			_paneFlashUtility.StopFlashing(e.Pane);
		}

		private void _manager_PaneHidden(object sender, PaneHiddenEventArgs e)
		{
			if (_studioWindow.IsClosing)
			{
				return;
			}

			_log.LogDebug("PaneHidden: " + e.Pane.Key);
			// Raises ViewPartHidden only when the view returns a part for the pane key.
			if (_view.ViewParts[e.Pane.Key] != null)
			{ 
				OnViewPartHidden(_view.ViewParts[e.Pane.Key]);
			}
		}

		#endregion

		#region Fire Operation Events

		protected void OnActiveViewPartChanged(IViewPart viewPart)
		{
			ActiveViewPartChanged?.Invoke(_view, viewPart);
		}

		protected void OnViewPartHidden(IViewPart viewPart)
		{
			_log.LogDebug("HidingViewPart: " + viewPart.Metadata.Id);
			ViewPartHidden?.Invoke(_view, viewPart);
		}

		protected void OnShowingViewPart(IViewPart viewPart)
		{
			ShowingViewPart?.Invoke(_view, viewPart);
		}

		protected void OnViewPartShown(IViewPart viewPart)
		{
			ViewPartShown?.Invoke(_view, viewPart);
		}

		protected bool OnRemovingViewPart(IViewPart viewPart)
		{
			// Returns true when no subscriber set cancel, meaning removal may go ahead.
			var cancel = false;
			RemovingViewPart?.Invoke(_view, viewPart, ref cancel);
			return !cancel;
		}

		protected void OnViewPartRemove(IViewPart viewPart)
		{
			ViewPartRemove?.Invoke(_view, viewPart);
		}

		protected void OnViewPartRemoved(IViewPart viewPart)
		{
			ViewPartRemoved?.Invoke(_view, viewPart);
		}

		#endregion

		public abstract void UpdateViewPartProperties(IViewPart viewPart);
		public abstract void InitializeViewPart(IViewPart viewPart);
		public abstract bool IsVisible(IViewPart viewPart);
		protected abstract void AddViewPart(IViewPart viewPart);
		protected abstract void RemoveViewPart(IViewPart viewPart);
		public abstract void ShowViewPart(IViewPart viewPart);

		#endregion

		public void ApplyTheme(ThemeType newThemeType)
		{
			// Does nothing before BaseInit. Only HighContrast is handled; other theme types leave
			// the manager's appearance as it is.
			if (_manager == null) return;
			if (newThemeType == ThemeType.HighContrast)
			{
				// OS and application styling are switched off so the system colours set below are
				// used.
				_manager.UseOsThemes = DefaultableBoolean.False;
				_manager.UseAppStyling = false;

				_manager.DefaultPaneSettings.TabAppearance.BackColor = SystemColors.Control;
				_manager.DefaultPaneSettings.TabAppearance.ForeColor = SystemColors.ControlText;
				_manager.DefaultPaneSettings.ActiveTabAppearance.BackColor = SystemColors.ActiveCaption;
				_manager.DefaultPaneSettings.ActiveTabAppearance.ForeColor = SystemColors.ActiveCaptionText;
				_manager.DefaultPaneSettings.CaptionAppearance.BackColor = SystemColors.ActiveCaption;
				_manager.DefaultPaneSettings.CaptionAppearance.ForeColor = SystemColors.ActiveCaptionText;

				var drawFilter = _manager.DrawFilter as DockManagerDrawFilter;
				if (drawFilter != null)
				{
					drawFilter.HighContrastActive = true;
				}
			}
		}
	}
}
