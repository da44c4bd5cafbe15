/*
 * A status-bar label that keeps its text, tooltip, icon, sizing mode and width in fields and
 * copies each change onto the Infragistics panel once one exists. When the panel is created,
 * OnPanelCreated applies every cached value, so settings made earlier still take effect. Click and
 * double-click come from the owning status bar's panel events, filtered to this label's panel.
 * OnPanelAdded re-attaches those handlers each time, detaching from the previous status bar first.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.UI
{
	internal class IgStatusBarLabel : IgAbstractStatusBarItem, ICommandBarLabel
	{
		private string _text;
		private string _toolTipText;
		private Icon _icon;
		private CommandBarLabelSizingMode _sizingMode;
		private UltraStatusBar _statusBar;
		/// <summary>
		/// Width used until a panel exists and applied to the panel when it is created.
		/// </summary>
		private int _width = 100;

		public event EventHandler Click;
		public event EventHandler DoubleClick;

		public IgStatusBarLabel(string id) : base(id)
		{
		}

		public string Text
		{
			get => _text;
			set
			{
				_text = value;
				if (Panel != null) Panel.Text = value;
			}
		}

		public string ToolTipText
		{
			get => _toolTipText;
			set
			{
				_toolTipText = value;
				if (Panel != null) Panel.ToolTipText = value;
			}
		}

		public Icon Icon
		{
			get => _icon;
			set
			{
				_icon = value;
				if (Panel != null) UpdateIcon();
			}
		}

		public CommandBarLabelSizingMode SizingMode
		{
			get => _sizingMode;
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
				// Once a panel exists, the panel's own width is reported rather than the last
				// value assigned.
				if (Panel == null) return _width;

				return Panel.Width;
			}
			set
			{
				_width = value;
				if (Panel != null) Panel.Width = _width;
			}
		}

		protected internal override void OnPanelCreated()
		{
			// Runs with Panel already set and copies all cached properties onto it, which is why
			// the setters only need to touch Panel when it is non-null.
			Panel.Style = PanelStyle.Text;
			Panel.Text = Text;
			UpdateIcon();
			Panel.SizingMode = GetPanelSizingMode(SizingMode);
			Panel.Appearance.TextHAlign = HAlign.Left;
			Panel.Appearance.TextVAlign = VAlign.Middle;
			Panel.Width = _width;
			Panel.ToolTipText = ToolTipText;
		}

		protected override void OnVisibleChanged()
		{
			base.OnVisibleChanged();
			if (Panel != null) Panel.Visible = Visible;
		}

		protected internal override void OnPanelAdded()
		{
			base.OnPanelAdded();
			// Detaches from the previous status bar so that a re-added panel is not served by two
			// sets of handlers.
			if (_statusBar != null)
			{
				_statusBar.PanelClick -= UltraStatusBar_PanelClick;
				_statusBar.PanelDoubleClick -= UltraStatusBar_PanelDoubleClick;
			}

			_statusBar = Panel.UltraStatusBar;
			if (_statusBar != null)
			{
				_statusBar.PanelClick += UltraStatusBar_PanelClick;
				_statusBar.PanelDoubleClick += UltraStatusBar_PanelDoubleClick;
			}
		}

		private void UltraStatusBar_PanelClick(object sender, PanelClickEventArgs e)
		{
			// Every panel click on the shared status bar reaches this handler, so comparing
			// e.Panel keeps clicks on other panels from raising this label's event.
			if (Click != null && e.Panel == Panel)
			{
				Click(this, EventArgs.Empty);
			}
		}

		private void UltraStatusBar_PanelDoubleClick(object sender, PanelClickEventArgs e)
		{
			if (DoubleClick != null && e.Panel == Panel)
			{
				DoubleClick(this, EventArgs.Empty);
			}
		}

		private void UpdateIcon()
		{
			// Callers invoke this only once Panel exists; the icon is drawn as a 16x16 bitmap, and
			// a null icon clears the image.
			Panel.Appearance.Image = _icon != null ? IconUtil.IconToBitmap(_icon, 16, 16) : null;
		}
	}
}
