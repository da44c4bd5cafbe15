/*
 * Hosts view parts in one of two ways, chosen for each part by the preferred location in its
 * layout info from the view: as a tab in a tab control that fills this control, or as a dockable
 * pane found through `_manager`. Each tab's page stores its view part in `Tag`. The part's
 * Winforms control is built the first time the tab is shown or selected. The tab selection events
 * and an `ActiveControlTracker` per tab page both send activation to `InternalActivateViewPart`,
 * and they enable the creation filter's close button only while a tab is selected. The constructor
 * builds the tab control, but `Init(IViewWithParts)` must run before any part is added, because
 * every placement decision reads `_view`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.UI.CustomUI;

namespace Garletor.Platform.UI
{
	internal class TabbedViewControl : ViewControlBase, ITabbedViewControl
	{
		#region Private Members

		private UltraTabControl _tabControl;
		/// <summary>
		/// Supplies the close button drawn on the tabs; it stays null until `Init(IViewWithParts)`
		/// runs.
		/// </summary>
		private TabControlCreationFilter _tabControlCreationFilter;
		/// <summary>
		/// Holds the last icon converted and its bitmap (`_lastUsedIconImage`), shared by every
		/// pane and compared by handle, so repeated updates with the same icon skip the conversion.
		/// </summary>
		private Icon _lastUsedIcon;
		private Image _lastUsedIconImage;
		/// <summary>
		/// Holds one tracker per tabbed view part, keyed by view part id; entries are added in
		/// `AddViewPartTab` and removed in `RemoveViewPartTab`.
		/// </summary>
		private Dictionary<string, ActiveControlTracker> _tabPageTrackers;
		private System.ComponentModel.IContainer components;

		#endregion

		public TabbedViewControl(ILogger<ViewControlBase> log, IStudioWindow studioWindow, IActionService actionService, IApplicationLookAndFeel applicationLookAndFeel)
			: base(log, studioWindow, actionService, applicationLookAndFeel)
		{
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			BaseInit();
			_tabPageTrackers = new Dictionary<string, ActiveControlTracker>();
			// The tab control fills this control, has no tab padding and puts its scroll buttons
			// at the right or bottom.
			_tabControl = new UltraTabControl { Dock = DockStyle.Fill };
            _tabControl.TabPadding = new Size(0, 0);
            _tabControl.ScrollButtons = Infragistics.Win.UltraWinTabs.TabScrollButtons.OnRightBottom;
			Controls.Add(_tabControl);			
		}

        public override void Init(IViewWithParts view)
        {
            // The tab events and the creation filter are set up here and not in the constructor,
            // because the filter is built from `_view`, which the base sets.
            base.Init(view);

            _tabControl.SelectedTabChanging += _tabControl_SelectedTabChanging;
            _tabControl.SelectedTabChanged += _tabControl_SelectedTabChanged;

            _tabControlCreationFilter = new TabControlCreationFilter(this, _view, _actionService);
            _tabControl.CreationFilter = _tabControlCreationFilter;
        }

		#region ViewPartContainerBase implementation

		public override void SetActiveViewPart(IViewPart viewPart)
		{
			// Documented parts live as tabs; every other location goes to the dock manager as a
			// pane.
			DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(viewPart);
			if (layoutInfo.PreferredLocation == DockedLocation.DockedDocument)
			{
				UltraTab tab = _tabControl.Tabs[viewPart.Metadata.Id];
				// Builds the tab's control before selecting it, so the page has content when it
				// becomes visible.
				EnsureTabbedViewPartControl(tab);
			    _tabControl.SelectedTab = tab;
			}
			else
			{
				DockableControlPane controlPane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
				controlPane.Activate();
			}						
		}

		public override bool IsVisible(IViewPart viewPart)
		{
			DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(viewPart);
			if (layoutInfo.PreferredLocation == DockedLocation.DockedDocument)
			{
				// A documented part counts as visible as soon as a tab exists under its id,
				// whether or not it is selected.
				return _tabControl.Tabs[viewPart.Metadata.Id] != null;
			}
			else
			{
				DockableControlPane controlPane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
				return controlPane != null && !controlPane.Closed;
			}
		}

		public override void UpdateViewPartProperties(IViewPart viewPart)
		{
			DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(viewPart);
			if (layoutInfo.PreferredLocation == DockedLocation.DockedDocument)
			{
				// Tab text and tooltip change only in tabbed center mode; otherwise nothing
				// happens for documented parts.
				if (_view.CenterMode == DockingViewCenterMode.Tabbed)
				{
					UltraTab tab = _tabControl.Tabs[viewPart.Metadata.Id];
					// An empty title falls back to the id; for example, title "" and id "Output"
					// give the tab text "Output".
					tab.Text = string.IsNullOrEmpty(viewPart.Title) ? viewPart.Metadata.Id : viewPart.Title;
					tab.ToolTipText = viewPart.Description;
				}				
			}
			else
			{
				// Creates the pane when none exists yet, so an update can also bring a docked part
				// into the dock manager.
				DockableControlPane controlPane = (_manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane) ?? InitializeDockedViewPart(viewPart);
				controlPane.Text = viewPart.Title;
				controlPane.Text = string.IsNullOrEmpty(viewPart.Title) ? viewPart.Metadata.Id : viewPart.Title;
				controlPane.ToolTipCaption = viewPart.Description;
				controlPane.ToolTipTab = viewPart.Description;

                // Update icon
                Icon icon = viewPart.Icon;
                // Reuses the last converted bitmap when the icon's handle matches the last
                // icon converted. That last icon is shared by all panes of this control, not kept
                // per pane.
                if (icon != null && _lastUsedIcon != null && icon.Handle == _lastUsedIcon.Handle)
                {
                    controlPane.Settings.TabAppearance.Image = _lastUsedIconImage;
                    return;
                }
                if (icon != null)
				{
					_lastUsedIconImage = IconUtil.IconToBitmap(icon);
					controlPane.Settings.TabAppearance.Image = _lastUsedIconImage;
                    _lastUsedIcon = icon;
                }
				else if (controlPane.HasSettings && controlPane.Settings.HasTabAppearance)
				{
					// `HasSettings` and `HasTabAppearance` are checked first, so that clearing a
					// missing icon doesn't create settings objects just to set a null image.
					controlPane.Settings.TabAppearance.Image = null;
                }
			}				
		}
		
		public override void InitializeViewPart(IViewPart viewPart)
		{
			DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(viewPart);
			if (layoutInfo.PreferredLocation == DockedLocation.DockedDocument)
			{
				UltraTab tab = _tabControl.Tabs[viewPart.Metadata.Id];
				// Creates the part's control without selecting its tab, unlike `ShowViewPart`.
				EnsureTabbedViewPartControl(tab);
			}
			else 
			{
				InitializeDockedViewPart(viewPart);
			}						
		}

		public override void ShowViewPart(IViewPart viewPart)
		{
			DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(viewPart);
			if (layoutInfo.PreferredLocation == DockedLocation.DockedDocument)
			{
				UltraTab tab = _tabControl.Tabs[viewPart.Metadata.Id];
				EnsureTabbedViewPartControl(tab);
			    _tabControl.SelectedTab = tab;
			}
			else
			{
				// Returns the pane, existing or new, which is then shown and made the selected tab
				// in its group.
				DockableControlPane controlPane = InitializeDockedViewPart(viewPart);
                controlPane.Show();
                controlPane.IsSelectedTab = true;

                // Verify if the view part should be shown as flyout
                if (controlPane.DockedState == DockedState.AutoHidden && !controlPane.Pinned)
				{
					// Flyout must be called on a UI thread
					Invoke(new Action(() =>
					{
						controlPane.Flyout(true, false);
					}));
				}				
			}									
		}

		#endregion

		#region ViewPartContainerBase overrides

		protected override void AddViewPart(IViewPart viewPart)
		{
			DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(viewPart);
			if (layoutInfo.PreferredLocation == DockedLocation.DockedDocument)
			{
				// New documented parts become tabs, and all others become panes placed according
				// to the layout info.
				AddViewPartTab(viewPart);
			}
			else
			{
				AddViewPartPane(viewPart, layoutInfo);
			}			
		}

		protected override void RemoveViewPart(IViewPart viewPart)
		{
			DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(viewPart);
			if (layoutInfo.PreferredLocation == DockedLocation.DockedDocument)
			{
				RemoveViewPartTab(viewPart);
			}
			else
			{
				RemoveViewPartPane(viewPart);
			}
		}

		#endregion

		#region Tabs

		private UltraTab AddViewPartTab(IViewPart viewPart)
		{
			// Adding the same id again returns the existing tab and creates no second tracker.
			if (_tabControl.Tabs.Exists(viewPart.Metadata.Id))
			{
				return _tabControl.Tabs[viewPart.Metadata.Id];				
			}

            UltraTab tab = new UltraTab {
            Key = viewPart.Metadata.Id, 
            Text = viewPart.Title, 
            ToolTipText = viewPart.Description };
			_tabControl.Tabs.Add(tab);

			// Store the view part
			tab.TabPage.Tag = viewPart;

			// Watches the tab page, and its `Activated` event re-syncs the active view part
			// through `tracker_Activated`.
			ActiveControlTracker tracker = new ActiveControlTracker(tab.TabPage);
			tracker.Activated += tracker_Activated; 
			_tabPageTrackers[viewPart.Metadata.Id] = tracker;

			// Auto-activate if this is the first tab
		    if (_tabControl.Tabs.Count == 1)
		    {
		        // Only the first tab gets its control built and is selected at once; for example,
		        // a second tab added later stays without a control until it is selected.
		        EnsureTabbedViewPartControl(tab);
		        _tabControl.SelectedTab = tab;
		    }		    

		    return tab;
		}

		void tracker_Activated(object sender, EventArgs e)
		{
		    // Activates the part on the selected tab unless it is already the view's active part,
		    // and reports no active part when no tab is selected.
		    if (_tabControl.SelectedTab != null)
		    {
		        IViewPart viewPart = (IViewPart)_tabControl.SelectedTab.TabPage.Tag;
		        if (viewPart != _view.ActiveViewPart)
		        {
		            InternalActivateViewPart(viewPart);
		        }
		    }
		    else
		    {
		        OnActiveViewPartChanged(null);
            }
            
		    // The close button can be null before the creation filter has made it.
		    if (_tabControlCreationFilter.CloseButton != null)
		    {
		        _tabControlCreationFilter.CloseButton.Enabled = _tabControl.SelectedTab != null;
            }
		}

		/// <summary>
		/// Raises `OnShowingViewPart` and `OnViewPartShown` on each call, but builds the control
		/// only when the page is still empty. That way `TitleChanged` is subscribed once for each
		/// control.
		/// </summary>
		private void EnsureTabbedViewPartControl(UltraTab tab)
		{
			string id = tab.Key;
			IViewPart viewPart = _view.ViewParts[id];

			OnShowingViewPart(viewPart);

			if (tab.TabPage.Controls.Count == 0)
			{
				_log.LogDebug("Creating control for view part '{0}'", viewPart.Metadata.Id);

				tab.Text = viewPart.Title;
				viewPart.TitleChanged += TabbedViewPartSite_TitleChanged;

				Control control = viewPart.GetControl().GetWinformsControl();
				control.Dock = DockStyle.Fill;

				tab.TabPage.Controls.Add(control);
			}

			OnViewPartShown(viewPart);
		}

		void TabbedViewPartSite_TitleChanged(IViewPart viewPart)
		{	
			UltraTab tab = _tabControl.Tabs[viewPart.Metadata.Id];
			tab.Text = viewPart.Title;
		}

		private void RemoveViewPartTab(IViewPart viewPart)
		{			
			UltraTab tab = _tabControl.Tabs[viewPart.Metadata.Id];
			// When `OnRemovingViewPart` returns false, the tab, its tracker and the title
			// subscription all stay in place.
			if (OnRemovingViewPart(viewPart))
			{
				OnViewPartRemove(viewPart);
				viewPart.TitleChanged -= TabbedViewPartSite_TitleChanged;
				_tabControl.Tabs.Remove(tab);

                // The tracker is unsubscribed and disposed only after the tab is gone, and
                // `OnViewPartRemoved` is raised last.
                ActiveControlTracker tracker = _tabPageTrackers[viewPart.Metadata.Id];
                tracker.Activated -= tracker_Activated;
                tracker.Dispose();
                _tabPageTrackers.Remove(viewPart.Metadata.Id);

				OnViewPartRemoved(viewPart);
			}		   
        }

		void _tabControl_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
		{	
			// Switching tabs while the studio window closes raises no hidden or shown
			// notifications.
			if (_studioWindow.IsClosing) return;
			
			if (_tabControl.SelectedTab != null)
			{
				IViewPart viewPart = (IViewPart)_tabControl.SelectedTab.TabPage.Tag;
				OnViewPartHidden(viewPart);
			}

			if (e.Tab != null)
			{
				// The incoming tab's control is built before the switch finishes, while the
				// outgoing part has already been reported hidden.
				EnsureTabbedViewPartControl(e.Tab);
			}
		}

		void _tabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			if (_studioWindow.IsClosing) return;			

			if (_tabControl.SelectedTab != null)
			{
				// The newly selected part is read from the event's tab and activated; an empty
				// selection reports no active part.
				IViewPart viewPart = (IViewPart) e.Tab.TabPage.Tag;
				InternalActivateViewPart(viewPart);				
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

		#region ITabbedViewControl Members

		public Control GetTabbedControl()
		{
			// Returns the inner tab control, not this container.
			return _tabControl;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{			
            // The designer container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }			
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

		#endregion

	}
}
