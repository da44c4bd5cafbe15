// Stand-in for Infragistics' Infragistics.Win.UltraWinChart.UltraChart: the chart control. It keeps its chart
// type, data source and appearance settings; no chart is drawn.
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
	public class UltraChart : Control, ISupportInitialize, IChartComponent
	{
		private object _dataSource;

		public ChartType ChartType { get; set; }

		public object DataSource
		{
			get { return _dataSource; }
			set
			{
				_dataSource = value;
				Invalidate(CacheLevel.ChartLevelCache);
			}
		}

		public AxisAppearance Axis { get; } = new AxisAppearance();

		public BorderAppearance Border { get; } = new BorderAppearance();

		public ColorAppearance ColorModel { get; } = new ColorAppearance();

		public DataAppearance Data { get; } = new DataAppearance();

		public EffectsAppearance Effects { get; } = new EffectsAppearance();

		public LegendAppearance Legend { get; } = new LegendAppearance();

		public TitleAppearance TitleRight { get; } = new TitleAppearance();

		public TooltipsAppearance Tooltips { get; } = new TooltipsAppearance();

		public void Invalidate(CacheLevel cacheLevel) => Invalidate();

		/// <summary>
		/// Empty here; the library holds back chart updates between BeginInit and EndInit.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
