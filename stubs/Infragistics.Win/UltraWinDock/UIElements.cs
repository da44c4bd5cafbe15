// Stand-in for the UI elements of Infragistics' Infragistics.Win.UltraWinDock: a pane's window, caption,
// caption text and buttons, and the splitters between panes.
namespace Infragistics.Win.UltraWinDock
{
	public class DockableWindowUIElement : UIElement
	{
		public DockableWindowUIElement(UIElement parent, DockableControlPane pane) : base(parent)
		{
			Pane = pane;
			PrimaryContext = pane;
		}

		public DockableControlPane Pane { get; }

		public override System.Windows.Forms.Control Control => Pane?.Control ?? base.Control;
	}

	public class PaneUIElement : UIElement
	{
		public PaneUIElement(UIElement parent, DockablePaneBase pane) : base(parent)
		{
			Pane = pane;
			PrimaryContext = pane;
		}

		public DockablePaneBase Pane { get; }
	}

	public class PaneCaptionUIElement : UIElement
	{
		public PaneCaptionUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class PaneCaptionTextAreaUIElement : UIElement
	{
		public PaneCaptionTextAreaUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class PaneCaptionButtonUIElement : ButtonUIElementBase
	{
		public PaneCaptionButtonUIElement(PaneCaptionUIElement parent) : base(parent)
		{
		}
	}

	public abstract class PaneSplitterUIElementBase : UIElement
	{
		protected PaneSplitterUIElementBase(UIElement parent) : base(parent)
		{
		}
	}
}
