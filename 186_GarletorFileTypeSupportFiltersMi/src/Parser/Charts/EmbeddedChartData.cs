/*
 * Holds the two path strings that locate a chart's embedded data file.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class EmbeddedChartData
	{
		public string EmbeddedDataFilePath { get; set; }
		public string EmbeddedDataFileRelativePath { get; set; }
	}
}
