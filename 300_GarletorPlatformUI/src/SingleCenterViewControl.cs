using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Hosts at most one SingleCenter view part filling the control. Other view parts live in dock
    /// manager panes keyed by their metadata Id.
    /// </summary>
    internal class SingleCenterViewControl : ViewControlBase, ISingleCenterViewControl
    {
        IViewPart _singleCenterViewPart = null;
        ActiveControlTracker _singleCenterViewPartTracker;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        public SingleCenterViewControl(ILogger<ViewControlBase> log, IStudioWindow studioWindow, IActionService actionService, IApplicationLookAndFeel applicationLookAndFeel) : base(log, studioWindow, actionService, applicationLookAndFeel)
        {
            InitializeComponent();
            BaseInit();
        }

        /// <summary>
        /// This method is called when the view should activate the view
        /// part.
        /// </summary>
        /// <param name="viewPart">The view part to activate.</param>
        public override void SetActiveViewPart(IViewPart viewPart)
        {
            if (viewPart.Metadata.Flags.HasFlag(ViewPartMetadataFlags.SingleCenter))
            {
                InternalActivateViewPart(viewPart);
            }
            else
            {
                var pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
                pane.Activate();
            }
        }

        /// <summary>
        /// This method is called when the view needs to notify the view part
        /// that its properties have changed.
        /// </summary>
        /// <param name="viewPart">The view part.</param>
        public override void UpdateViewPartProperties(IViewPart viewPart)
        {
            if (!viewPart.Metadata.Flags.HasFlag(ViewPartMetadataFlags.SingleCenter))
            {
                // A pane is created if none exists for this Id yet, so updating properties can
                // also register the view part.
                DockableControlPane pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane ?? InitializeDockedViewPart(viewPart);

                pane.Text = viewPart.Title;
                // A null or empty title falls back to the metadata Id, so the tab caption is never
                // blank.
                pane.Text = string.IsNullOrEmpty(viewPart.Title) ? viewPart.Metadata.Id : viewPart.Title;
                pane.ToolTipCaption = viewPart.Description;
                pane.ToolTipTab = viewPart.Description;
                var icon = viewPart.Icon;
                var viewPartImage = icon == null ? null : IconUtil.IconToBitmap(icon);
                // HasSettings and HasTabAppearance are checked first, so an image is cleared only
                // where a tab appearance already exists.
                if (viewPartImage != null)
                {
                    pane.Settings.TabAppearance.Image = viewPartImage;
                }
                else if (pane.HasSettings && pane.Settings.HasTabAppearance)
                {
                    pane.Settings.TabAppearance.Image = null;
                }
            }
        }

        /// <summary>
        /// This method is called when the view needs to show the view part.
        /// </summary>
        /// <param name="viewPart">The view part to show.</param>
        public override void ShowViewPart(IViewPart viewPart)
        {
            if (!viewPart.Metadata.Flags.HasFlag(ViewPartMetadataFlags.SingleCenter))
            {
                var controlPane = InitializeDockedViewPart(viewPart);

                controlPane.Show();

                // A floating, unpinned pane is flown out after being shown. Invoke runs this on
                // the control's UI thread and waits for it to finish.
                if (controlPane.DockedState == DockedState.Floating && !controlPane.Pinned)
                {
                    Invoke(new Action(() => controlPane.Flyout(true, false)));
                }
            }
        }

        /// <summary>
        /// This method initializes the viewpart even though it is not visible.
        /// This is required so that the AddViewPart command is sent to the host
        /// so that is is available in the Views' menu.
        /// </summary>
        /// <param name="viewPart">The view part to initialize.</param>
        public override void InitializeViewPart(IViewPart viewPart)
        {
            // Only docked parts get a pane ahead of time. The center part is added only through
            // AddViewPart.
            if (!viewPart.Metadata.Flags.HasFlag(ViewPartMetadataFlags.SingleCenter))
            {
                InitializeDockedViewPart(viewPart);
            }
        }

        /// <summary>
        /// This method returns whether the view part is visible.
        /// </summary>
        /// <param name="viewPart">The view part to return whether it is visible.</param>
        /// <returns>True if the view part is visible, otherwise false.</returns>
        public override bool IsVisible(IViewPart viewPart)
        {
            if (viewPart.Metadata.Flags.HasFlag(ViewPartMetadataFlags.SingleCenter))
            {
                // Visibility is decided by matching the metadata Id, not by reference.
                return _singleCenterViewPart != null && _singleCenterViewPart.Metadata.Id == viewPart.Metadata.Id;
            }
            else
            {
                var pane = _manager.PaneFromKey(viewPart.Metadata.Id) as DockableControlPane;
                // A pane that exists but is closed counts as not visible.
                return pane != null && !pane.Closed;
            }
        }

        /// <summary>
        /// This method is called when the view should add the view part.
        /// </summary>
        /// <param name="viewPart">The view part to add.</param>
        protected override void AddViewPart(IViewPart viewPart)
        {
            var layoutInfo = _view.GetLayoutInfo(viewPart);
            // The center or pane path is chosen here by preferred layout location, while the other
            // members choose by the SingleCenter flag.
            if (layoutInfo.PreferredLocation == DockedLocation.DockedTabbedDocument)
            {
                AddSingleCenterViewPart(viewPart);
            }
            else
            {
                AddViewPartPane(viewPart, layoutInfo);
            }
        }

        /// <summary>
        /// This method is called when the view should remove the view part.
        /// </summary>
        /// <param name="viewPart">The view part to remove.</param>
        protected override void RemoveViewPart(IViewPart viewPart)
        {
            if (viewPart.Metadata.Flags.HasFlag(ViewPartMetadataFlags.SingleCenter))
            {
                RemoveSingleCenterViewPart(viewPart);
            }
            else
            {
                RemoveViewPartPane(viewPart);
            }
        }

        /// <summary>
        /// Adds the single center view part to the Controls.
        /// </summary>
        /// <param name="viewPart">The view part to add as the single center view part.</param>
        private void AddSingleCenterViewPart(IViewPart viewPart)
        {
            // Only the first center part is taken. Later calls while one is held are ignored, and
            // no showing or shown events are raised for them.
            if (_singleCenterViewPart == null)
            {
                _singleCenterViewPart = viewPart;

                // OnShowingViewPart runs before the control is created and added, and
                // OnViewPartShown only after the focus tracker is hooked up.
                OnShowingViewPart(viewPart);

                _log.LogDebug("Creating control for view part '{0}'", viewPart.Metadata.Id);

                var control = viewPart.GetControl().GetWinformsControl();
                control.Dock = DockStyle.Fill;
                Controls.Add(control);

                // When focus enters anything inside the center control, the tracker makes the
                // center part the active view part.
                _singleCenterViewPartTracker = new ActiveControlTracker(control);
                _singleCenterViewPartTracker.Activated += tracker_Activated;

                OnViewPartShown(viewPart);
            }
        }

        /// <summary>
        /// Removes the single center view part from the Controls.
        /// </summary>
        /// <param name="viewPart">The view part to remove as the single center view part.</param>
        private void RemoveSingleCenterViewPart(IViewPart viewPart)
        {
            // Removal goes ahead only if OnRemovingViewPart returns true. Clearing removes every
            // child control, not only the one belonging to this part.
            if (_singleCenterViewPart != null && _singleCenterViewPart.Metadata.Id == viewPart.Metadata.Id && OnRemovingViewPart(viewPart))
            {
                Controls.Clear();
                _singleCenterViewPart = null;
                OnViewPartRemoved(viewPart);
            }
        }

        /// <summary>
        /// This method is called when the tracker is activated i.e. when a control contained in the tracked
        /// control gets the focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void tracker_Activated(object sender, EventArgs e)
        {
            // This runs only when the center part is not already active, so repeated focus changes
            // do not re-activate it.
            if (_singleCenterViewPart != _view.ActiveViewPart)
            {
                InternalActivateViewPart(_singleCenterViewPart);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();
        }
    }
}
