// Stand-in for the event arguments of Infragistics' Infragistics.Windows.DockManager.Events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Infragistics.Windows.DockManager.Dragging;

namespace Infragistics.Windows.DockManager.Events
{
	public class PaneClosingEventArgs : RoutedEventArgs
	{
		public PaneClosingEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
		{
		}

		public bool Cancel { get; set; }
	}

	public class PaneClosedEventArgs : RoutedEventArgs
	{
		public PaneClosedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
		{
		}
	}

	public class PaneOptionsMenuOpeningEventArgs : RoutedEventArgs
	{
		public PaneOptionsMenuOpeningEventArgs(RoutedEvent routedEvent, object source, IList<object> items) : base(routedEvent, source)
		{
			Items = items;
		}

		/// <summary>The items of the options menu; handlers may remove or add items.</summary>
		public IList<object> Items { get; }
	}

	public class InitializePaneContentEventArgs : EventArgs
	{
		public InitializePaneContentEventArgs(ContentPane newPane)
		{
			NewPane = newPane;
		}

		/// <summary>The pane a loaded layout names and the dock manager made; its content is for the handler to give.</summary>
		public ContentPane NewPane { get; }
	}

	public class PaneDragOverEventArgs : RoutedEventArgs
	{
		public PaneDragOverEventArgs(PaneDragAction dragAction, IList<ContentPane> panes)
		{
			DragAction = dragAction;
			Panes = new ReadOnlyCollection<ContentPane>(panes);
		}

		public PaneDragAction DragAction { get; }

		public ReadOnlyCollection<ContentPane> Panes { get; }

		public bool IsValidDragAction { get; set; } = true;
	}
}
