using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Hosts one view-part control that fills the pane. A toolbar manager is created only when
	/// first requested.
	/// </summary>
	internal class DockingViewPartPane : UserControl
	{
		private Control _viewPartControl;
		private UltraToolbarsManager _lazyUltraToolbarsManager;
		private IContainer components;

		public DockingViewPartPane()
		{
			InitializeComponent();
			UpdateLookAndFeel();
			StudioPlatform.Studio.ApplicationLookAndFeel.ColorSchemeChanged += new EventHandler(Instance_ColorSchemeChanged);
		}

		private void Instance_ColorSchemeChanged(object sender, EventArgs e)
		{
			UpdateLookAndFeel();
		}

		/// <summary>
		/// Does nothing until the toolbar manager exists. The getter calls this again right after
		/// creating it, so a new manager gets the current style.
		/// </summary>
		private void UpdateLookAndFeel()
		{
			if (_lazyUltraToolbarsManager != null)
			{
				_lazyUltraToolbarsManager.Style = (ToolbarStyle)9;
			}
		}

		public Control ViewPartControl
		{
			get
			{
				return _viewPartControl;
			}
			set
			{
				// The previous control is removed first, so the pane never holds two view-part
				// controls.
				if (_viewPartControl != null)
				{
					Controls.Remove(_viewPartControl);
				}

				_viewPartControl = value;
				_viewPartControl.Dock = DockStyle.Fill;
				Controls.Add(_viewPartControl);
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Panes whose toolbar is never requested get no manager and no dock area.
				if (_lazyUltraToolbarsManager == null)
				{
					_lazyUltraToolbarsManager = new UltraToolbarsManager();
					_lazyUltraToolbarsManager.DockWithinContainer = this;

					UpdateLookAndFeel();

					// Toolbars are fixed: docking on other sides, floating, hiding and runtime
					// customisation are all off. The handlers below also cancel the customise
					// dialog and the toolbar list dropdown.
					_lazyUltraToolbarsManager.LockToolbars = true;
					_lazyUltraToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
					_lazyUltraToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
					_lazyUltraToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
					_lazyUltraToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
					_lazyUltraToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
					_lazyUltraToolbarsManager.ToolbarSettings.GrabHandleStyle = GrabHandleStyle.None;
					_lazyUltraToolbarsManager.BeforeDisplayCustomizeDialog += new BeforeDisplayCustomizeDialogEventHandler(_lazyUltraToolbarsManager_BeforeDisplayCustomizeDialog);
					_lazyUltraToolbarsManager.BeforeToolbarListDropdown += new BeforeToolbarListDropdownEventHandler(_lazyUltraToolbarsManager_BeforeToolbarListDropdown);
					_lazyUltraToolbarsManager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
					_lazyUltraToolbarsManager.ShowQuickCustomizeButton = false;

					UltraToolbarsDockArea tdockLeft = new UltraToolbarsDockArea();
					// Despite the variable name, the dock area is placed at the top.
					tdockLeft.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
					tdockLeft.ToolbarsManager = _lazyUltraToolbarsManager;
					Controls.Add(tdockLeft);
					// Moves the dock area to the front of the child order, ahead of the view-part
					// control.
					Controls.SetChildIndex(tdockLeft, 0);
				}

				return _lazyUltraToolbarsManager;
			}
		}

		private void _lazyUltraToolbarsManager_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
		{
			e.Cancel = true;
		}

		private void _lazyUltraToolbarsManager_BeforeDisplayCustomizeDialog(object sender, BeforeDisplayCustomizeDialogEventArgs e)
		{
			e.Cancel = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				StudioPlatform.Studio.ApplicationLookAndFeel.ColorSchemeChanged -= new EventHandler(Instance_ColorSchemeChanged);
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DockingViewPartPane";
			this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
			this.Size = new System.Drawing.Size(316, 291);
			this.ResumeLayout(false);
		}
	}
}
