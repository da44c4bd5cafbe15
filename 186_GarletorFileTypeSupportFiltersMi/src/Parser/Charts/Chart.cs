/*
 * Holds what the parser gathers about one chart: its part path, the text entities of the chart
 * title, axis titles and legend, its hyperlinks, flags for external data, legend and data labels,
 * and the location of its embedded data and its user shapes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class Chart
	{
		public string ChartFileRelativePath { get; set; }

		public IEnumerable<Entity> ChartTitleTextEntities { get; set; }

		public IEnumerable<Entity> AxisTitleTextEntities { get; set; }

		public IEnumerable<Entity> LegendTextEntities { get; set; }

		public List<IllustrationHyperlink> HyperlinksInsideChart { get; set; }

		public bool UsesDataFromExternalFile { get; set; }

		public bool HasLegend { get; set; }

		public bool HasDataLabels { get; set; }

		public EmbeddedChartData EmbeddedData { get; set; }

		public UserShapesCollection UserShapes { get; set; }

		/// <summary>
		/// The hyperlink list, embedded data and user shapes start non-null so callers can fill
		/// them directly, but the three entity sequences stay null until assigned.
		/// </summary>
		public Chart()
		{
			HyperlinksInsideChart = new List<IllustrationHyperlink>();
			EmbeddedData = new EmbeddedChartData();
			UserShapes = new UserShapesCollection();
		}
	}
}
