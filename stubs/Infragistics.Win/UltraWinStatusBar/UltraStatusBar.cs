// Stand-in for Infragistics' Infragistics.Win.UltraWinStatusBar: the status bar with its panels (text,
// progress, control container). Panels keep what callers set; a hosted control is placed on the bar.
using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	public enum ViewStyle { Default, GeneralDocument, VisualStudio2005 }

	public enum PanelSizingMode { Fixed, Adjustable, Automatic, Spring }

	public enum PanelStyle { Text, ControlContainer, Marquee, MarqueeProgress, Progress }

	public delegate void PanelClickEventHandler(object sender, PanelClickEventArgs e);

	public class PanelClickEventArgs : EventArgs
	{
		public PanelClickEventArgs(UltraStatusPanel panel, MouseButtons button)
		{
			Panel = panel;
			Button = button;
		}

		public UltraStatusPanel Panel { get; }

		public MouseButtons Button { get; }
	}

	public class ProgressBarInfo
	{
		public int Minimum { get; set; }

		public int Maximum { get; set; } = 100;

		public int Value { get; set; }

		public bool ShowLabel { get; set; } = true;
	}

	public class UltraStatusPanel : KeyedSubObjectBase
	{
		private Control _control;
		private Appearance _appearance;

		public UltraStatusPanel()
		{
		}

		public UltraStatusPanel(string key) : base(key)
		{
		}

		public UltraStatusBar UltraStatusBar { get; internal set; }

		public string Text { get; set; }

		public string ToolTipText { get; set; }

		public int Width { get; set; } = 100;

		public bool Visible { get; set; } = true;

		public PanelSizingMode SizingMode { get; set; }

		public PanelStyle Style { get; set; }

		public ProgressBarInfo ProgressBarInfo { get; } = new ProgressBarInfo();

		public Appearance Appearance => _appearance ?? (_appearance = new Appearance());

		/// <summary>The control a control-container panel shows; it is placed on the status bar.</summary>
		public Control Control
		{
			get { return _control; }
			set
			{
				if (_control == value)
					return;
				if (_control != null && UltraStatusBar != null)
					UltraStatusBar.Controls.Remove(_control);
				_control = value;
				UltraStatusBar?.HostControl(this);
			}
		}

		public override void Dispose()
		{
			UltraStatusBar?.Panels.Remove(this);
			base.Dispose();
		}
	}

	public class UltraStatusPanelsCollection : KeyedSubObjectsCollectionBase
	{
		private readonly UltraStatusBar _statusBar;

		internal UltraStatusPanelsCollection(UltraStatusBar statusBar)
		{
			_statusBar = statusBar;
		}

		public UltraStatusPanel this[int index] => (UltraStatusPanel)GetItem(index);

		public UltraStatusPanel this[string key] => (UltraStatusPanel)GetItem(key);

		public int Add(UltraStatusPanel panel) => InternalAdd(panel);

		public UltraStatusPanel Add(string key)
		{
			var panel = new UltraStatusPanel(key);
			InternalAdd(panel);
			return panel;
		}

		public void AddRange(UltraStatusPanel[] panels)
		{
			foreach (var panel in panels)
				Add(panel);
		}

		public void Insert(int index, UltraStatusPanel panel) => InternalInsert(index, panel);

		public void Remove(UltraStatusPanel panel) => InternalRemove(panel);

		public void RemoveAt(int index) => InternalRemoveAt(index);

		public void Clear() => InternalClear();

		protected override void OnItemAdded(object item)
		{
			var panel = (UltraStatusPanel)item;
			panel.UltraStatusBar = _statusBar;
			_statusBar.HostControl(panel);
		}

		protected override void OnItemRemoved(object item)
		{
			var panel = (UltraStatusPanel)item;
			if (panel.Control != null)
				_statusBar.Controls.Remove(panel.Control);
			panel.UltraStatusBar = null;
		}
	}

	public class UltraStatusBar : UltraControlBase
	{
		public UltraStatusBar()
		{
			Panels = new UltraStatusPanelsCollection(this);
			Dock = DockStyle.Bottom;
			Height = 23;
		}

		public UltraStatusPanelsCollection Panels { get; }

		public ViewStyle ViewStyle { get; set; }

		public event PanelClickEventHandler PanelClick;

		public event PanelClickEventHandler PanelDoubleClick;

		/// <summary>
		/// The control is only added to the bar's Controls. Unlike the real status bar, this stub
		/// does not size or place it within the panel's bounds.
		/// </summary>
		internal void HostControl(UltraStatusPanel panel)
		{
			if (panel.Control != null && !Controls.Contains(panel.Control))
				Controls.Add(panel.Control);
		}

		/// <summary>The panel under a point of the bar, laid out left to right by width.</summary>
		private UltraStatusPanel PanelAt(int x)
		{
			var left = 0;
			foreach (UltraStatusPanel panel in Panels)
			{
				if (!panel.Visible)
					continue;
				if (x >= left && x < left + panel.Width)
					return panel;
				left += panel.Width;
			}
			return null;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			var panel = PanelAt(e.X);
			if (panel != null)
				PanelClick?.Invoke(this, new PanelClickEventArgs(panel, e.Button));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			var panel = PanelAt(e.X);
			if (panel != null)
				PanelDoubleClick?.Invoke(this, new PanelClickEventArgs(panel, e.Button));
		}
	}
}
