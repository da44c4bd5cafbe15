// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea: the area at one edge
// of a form where the manager's toolbars dock.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsDockArea : UltraControlBase, IUltraControlElement
	{
		private DockedPosition _dockedPosition;

		public UltraToolbarsDockArea()
		{
			Dock = DockStyle.Top;
			Height = 0;
		}

		public UltraToolbarsDockArea(DockedPosition dockedPosition, UltraToolbarsManager toolbarsManager, Control dockWithinContainer) : this()
		{
			DockedPosition = dockedPosition;
			ToolbarsManager = toolbarsManager;
			dockWithinContainer?.Controls.Add(this);
		}

		public UltraToolbarsManager ToolbarsManager { get; set; }

		/// <summary>The root element of the dock area.</summary>
		public ControlUIElementBase MainUIElement => UIElement;

		public DockedPosition DockedPosition
		{
			get { return _dockedPosition; }
			set
			{
				_dockedPosition = value;
				switch (value)
				{
					case DockedPosition.Top: Dock = DockStyle.Top; break;
					case DockedPosition.Bottom: Dock = DockStyle.Bottom; break;
					case DockedPosition.Left: Dock = DockStyle.Left; break;
					case DockedPosition.Right: Dock = DockStyle.Right; break;
				}
			}
		}
	}
}
