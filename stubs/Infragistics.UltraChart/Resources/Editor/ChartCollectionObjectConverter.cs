// Stand-in for Infragistics' chart collection object converter (Infragistics.UltraChart.Resources.Editor): the
// type converter that shows a chart collection item by its text in property grids.
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Editor
{
	public class ChartCollectionObjectConverter : ExpandableObjectConverter
	{
	}
}
