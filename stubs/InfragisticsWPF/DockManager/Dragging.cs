// Stand-in for the drag actions of Infragistics' Infragistics.Windows.DockManager.Dragging: what a pane being
// dragged would do if dropped where it is.
using System.Windows;

namespace Infragistics.Windows.DockManager.Dragging
{
	public abstract class PaneDragAction
	{
	}

	/// <summary>Add the panes to a group.</summary>
	public class AddToGroupAction : PaneDragAction
	{
		public AddToGroupAction(FrameworkElement group)
		{
			Group = group;
		}

		public FrameworkElement Group { get; }
	}

	/// <summary>Move the panes within their group.</summary>
	public class MoveInGroupAction : PaneDragAction
	{
		public MoveInGroupAction(FrameworkElement group)
		{
			Group = group;
		}

		public FrameworkElement Group { get; }
	}

	/// <summary>Make a new split pane beside a pane.</summary>
	public class NewSplitPaneAction : PaneDragAction
	{
		public NewSplitPaneAction(FrameworkElement pane)
		{
			Pane = pane;
		}

		public FrameworkElement Pane { get; }
	}

	/// <summary>Make a new tab group with a pane.</summary>
	public class NewTabGroupAction : PaneDragAction
	{
		public NewTabGroupAction(FrameworkElement pane)
		{
			Pane = pane;
		}

		public FrameworkElement Pane { get; }
	}

	/// <summary>Make a new root (floating or docked) pane.</summary>
	public class NewRootPaneAction : PaneDragAction
	{
	}
}
