// Stand-in for the enumerations of Infragistics' Infragistics.Win.UltraWinDock.
namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating, DockedDocument, DockedTabbedDocument }

	public enum DockedState { Docked, Floating, AutoHidden }

	public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup }

	public enum DockAreaLayoutStyle { Default, FillContainer }

	public enum DragWindowStyle { Default, LayeredWindowWithIndicators, Office2007ProStyle }
}
