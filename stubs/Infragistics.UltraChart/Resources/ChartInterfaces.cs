// Stand-in for the chart interfaces of Infragistics' Infragistics.UltraChart.Resources: the chart component a
// series or collection belongs to, and what series and point providers offer.
using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>The chart that owns series, points and palettes; they ask it to redraw.</summary>
	public interface IChartComponent
	{
		void Invalidate(CacheLevel cacheLevel);
	}

	/// <summary>An object that belongs to a chart component.</summary>
	public interface IProvideChartComponent
	{
		IChartComponent ChartComponent { get; set; }
	}

	/// <summary>An indexed set of data points.</summary>
	public interface IProvideDataPoints
	{
		int Count { get; }

		object this[int index] { get; }
	}

	/// <summary>A series of data points.</summary>
	public interface ISeries
	{
		IProvideDataPoints GetPoints();
	}
}
