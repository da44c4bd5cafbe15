// Stand-in for Infragistics' Infragistics.Win.ToolTipInfo and IToolTipItem: the tooltip an element offers.
using System.Drawing;

namespace Infragistics.Win
{
	public interface IToolTipItem
	{
		ToolTipInfo GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault);
	}

	public class ToolTipInfo
	{
		public ToolTipInfo(Point location)
		{
			Location = location;
		}

		public Point Location { get; set; }

		public string ToolTipText { get; set; }

		public string Title { get; set; }
	}
}
