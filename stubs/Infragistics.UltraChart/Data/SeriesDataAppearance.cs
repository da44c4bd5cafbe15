// Stand-in for Infragistics' Infragistics.UltraChart.Data.SeriesDataAppearance: how a series is bound to
// its data source; the series' own appearances add the column names.
using System.ComponentModel;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data
{
	public abstract class SeriesDataAppearance : IProvideChartComponent
	{
		protected SeriesDataAppearance(IChartComponent chartComponent)
		{
			ChartComponent = chartComponent;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IChartComponent ChartComponent { get; set; }

		/// <summary>The data the series is bound to (a DataTable, a view, a list).</summary>
		[DefaultValue(null)]
		public object DataSource { get; set; }
	}
}
