// Stand-in for the event arguments and handlers of Infragistics' Infragistics.Win.UltraWinDock.
using System;

namespace Infragistics.Win.UltraWinDock
{
	public delegate void ControlPaneEventHandler(object sender, ControlPaneEventArgs e);
	public delegate void PaneDisplayedEventHandler(object sender, PaneDisplayedEventArgs e);
	public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

	public class ControlPaneEventArgs : EventArgs
	{
		public ControlPaneEventArgs(DockableControlPane pane)
		{
			Pane = pane;
		}

		public DockableControlPane Pane { get; }
	}

	public class PaneDisplayedEventArgs : ControlPaneEventArgs
	{
		public PaneDisplayedEventArgs(DockableControlPane pane) : base(pane)
		{
		}
	}

	public class PaneHiddenEventArgs : ControlPaneEventArgs
	{
		public PaneHiddenEventArgs(DockableControlPane pane) : base(pane)
		{
		}
	}
}
