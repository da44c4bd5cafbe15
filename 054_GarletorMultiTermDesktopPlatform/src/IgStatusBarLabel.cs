/*
 * Presents a text label, with an optional icon and tooltip, as a marquee-style status bar panel.
 * Each property setter stores its value in a field and also pushes it to Panel when one exists, so
 * a label can be configured before its panel is created. OnPanelCreated then copies all stored
 * values onto the new panel. Once the panel is added to a bar, the label subscribes to that bar's
 * click events and re-raises Click and DoubleClick only for its own panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgStatusBarLabel : IgAbstractStatusBarItem, ICommandBarLabel
	{
		private string _text;
		private string _toolTipText;
		private Icon _icon;
		private CommandBarLabelSizingMode _sizingMode;
		private UltraStatusBar _statusBar;
		/// <summary>
		/// This is the initial width applied when the panel is created.
		/// </summary>
		private int _width = 100;
        
		public IgStatusBarLabel(string id) : base(id)
		{
		}

		#region ICommandBarLabel Members

		public event EventHandler Click;

		public event EventHandler DoubleClick;

		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
				if (Panel != null)
				{
					Panel.Text = value;
				}
			}
		}

		public string ToolTipText
		{
			get
			{
				return _toolTipText;
			}
			set
			{
				_toolTipText = value;
				if (Panel != null)
				{
					Panel.ToolTipText = value;
				}
			}
		}

		public Icon Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
				if (Panel != null)
				{
					UpdateIcon();
				}
			}
		}

		public CommandBarLabelSizingMode SizingMode
		{
			get
			{
				return _sizingMode;
			}
			set
			{
				_sizingMode = value;
				if (Panel != null)
				{
					Panel.SizingMode = GetPanelSizingMode(_sizingMode);
				}
			}
		}

		public int Width
		{
			get
			{
				// Before the panel exists, the stored width is returned; afterwards, the live
				// panel width is reported instead.
				if (Panel == null)
				{
					return _width;	
				}
				return Panel.Width;
			}
			set
			{
				_width = value;
				if (Panel != null)
				{
					Panel.Width = _width;
				}
			}
		}

		#endregion

		#region ICommandBarItem Members

        protected internal override void OnPanelCreated()
		{
			Panel.Style = PanelStyle.Marquee;

			Panel.Text = Text;

			UpdateIcon();

			Panel.SizingMode = GetPanelSizingMode(SizingMode);

			Panel.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
			Panel.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			Panel.Width = _width;

			Panel.ToolTipText = ToolTipText;
		}

		protected override void OnVisibleChanged()
		{
			OnEnabledChanged();

			if (Panel != null)
			{
				Panel.Visible = Visible;
			}
		}

		#endregion

		#region Event Handlers

        protected internal override void OnPanelAdded()
		{
			base.OnPanelAdded();

			// Attaches to the bar that now owns the panel, which moves the click subscriptions
			// away from any earlier bar.
			StatusBar = Panel.UltraStatusBar;
		}

		#endregion

		private UltraStatusBar StatusBar
		{
			set
			{
				// Unsubscribing from the previous bar first keeps a label that moves between bars
				// from handling clicks on both. Assigning null only detaches.
				if (_statusBar != null)
				{
					_statusBar.PanelClick -= UltraStatusBar_PanelClick;
					_statusBar.PanelDoubleClick -= UltraStatusBar_PanelDoubleClick;
				}

				_statusBar = value;

				if (_statusBar != null)
				{
					_statusBar.PanelClick += UltraStatusBar_PanelClick;
					_statusBar.PanelDoubleClick += UltraStatusBar_PanelDoubleClick;
				}
			}
		}

		private void UltraStatusBar_PanelClick(object sender, PanelClickEventArgs e)
		{
			// PanelClick fires for every panel on the bar, so only clicks on this label's own
			// panel are forwarded.
			if (Click != null && ReferenceEquals(e.Panel, Panel))
			{
				Click(this, EventArgs.Empty);
			}
		}

		private void UltraStatusBar_PanelDoubleClick(object sender, PanelClickEventArgs e)
		{
			if (DoubleClick != null && ReferenceEquals(e.Panel, Panel))
			{
				DoubleClick(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// This must only run with a non-null Panel, and both callers check for that. The icon is
		/// converted to a 16x16 bitmap, and a null icon clears the image.
		/// </summary>
		private void UpdateIcon()
		{
			if (_icon != null)
			{
				Panel.Appearance.Image = IconUtil.IconToBitmap(_icon, 16, 16);
			}
			else
			{
				Panel.Appearance.Image = null;
			}
		}
	}
}
