// Stand-in for Infragistics' Infragistics.Win.Misc controls: button, panel with a client area, expandable
// group box with its panel, and the popup control container. They keep what callers set; the group box
// shows its panel only when expanded and raises ExpandedStateChanged when that changes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButton : UltraControlBase
	{
		private AppearanceBase _appearance;

		public UltraButton()
		{
			SetStyle(ControlStyles.StandardClick | ControlStyles.Selectable, true);
		}

		public AppearanceBase Appearance { get => _appearance ?? (_appearance = new Appearance()); set => _appearance = value; }

		public UIElementButtonStyle ButtonStyle { get; set; }

		public ImageList ImageList { get; set; }

		public bool AutoRepeat { get; set; }

		public bool AcceptsFocus { get; set; } = true;

		/// <summary>The space between the button's border and its image and text.</summary>
		public new Size Padding { get; set; }
	}

	/// <summary>The control holding a panel's child controls.</summary>
	public class UltraPanelClientArea : Panel
	{
	}

	public class UltraPanel : UltraControlBase
	{
		private AppearanceBase _appearance;

		public UltraPanel()
		{
			ClientArea = new UltraPanelClientArea { Dock = DockStyle.Fill };
			Controls.Add(ClientArea);
		}

		public UltraPanelClientArea ClientArea { get; }

		public AppearanceBase Appearance { get => _appearance ?? (_appearance = new Appearance()); set => _appearance = value; }
	}

	/// <summary>The panel of an expandable group box, holding its child controls.</summary>
	public class UltraExpandableGroupBoxPanel : Panel
	{
	}

	public class UltraExpandableGroupBox : UltraControlBase
	{
		private bool _expanded = true;
		private Size _expandedSize;

		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if (_expanded == value)
					return;
				_expanded = value;
				foreach (Control control in Controls)
				{
					if (control is UltraExpandableGroupBoxPanel panel)
						panel.Visible = value;
				}
				if (value && !_expandedSize.IsEmpty)
					Size = _expandedSize;
				ExpandedStateChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public Size ExpandedSize
		{
			get { return _expandedSize; }
			set { _expandedSize = value; }
		}

		public event EventHandler ExpandedStateChanged;
	}

	/// <summary>Shows a control as a popup; it is kept and shown at the point asked for.</summary>
	public class UltraPopupControlContainer : Component
	{
		public UltraPopupControlContainer()
		{
		}

		public UltraPopupControlContainer(IContainer container)
		{
			container?.Add(this);
		}

		public Control PopupControl { get; set; }

		public bool IsDisplayed { get; private set; }

		public void Show(Control owner, Point location)
		{
			IsDisplayed = true;
		}

		public void Close() => IsDisplayed = false;
	}
}
