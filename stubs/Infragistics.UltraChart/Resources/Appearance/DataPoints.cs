// Stand-in for the data points of Infragistics' Infragistics.UltraChart.Resources.Appearance: a point's values
// and whether it came from a data binding.
using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Resources.Appearance
{
	public abstract class DataPointBase : IProvideChartComponent
	{
		public IChartComponent ChartComponent { get; set; }

		/// <summary>True for a point made by binding to a data source, which rebinding replaces.</summary>
		public bool DataBound { get; set; }
	}

	public class XYDataPoint : DataPointBase
	{
		public double ValueX { get; set; }

		public double ValueY { get; set; }

		public XYDataPoint Clone() => new XYDataPoint { ValueX = ValueX, ValueY = ValueY, DataBound = DataBound };
	}

	public class XYZDataPoint : XYDataPoint
	{
		public double ValueZ { get; set; }

		public new XYZDataPoint Clone() => new XYZDataPoint { ValueX = ValueX, ValueY = ValueY, ValueZ = ValueZ, DataBound = DataBound };
	}

	public class TreeMapDataPoint : DataPointBase
	{
		public double SizeValue { get; set; }

		public TreeMapDataPoint Clone() => new TreeMapDataPoint { SizeValue = SizeValue, DataBound = DataBound };
	}
}
