/*
 * Writes translated text back into chart files by passing the chart path list and
 * ChartDispatcherConfiguration to DrawingTextFileWriter.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts
{
    internal class ChartsWriter : IArchivePartWriter
    {
        private readonly ChartsWriterContext _chartsWriterContext;
        private readonly DrawingTextFileWriter _drawingTextFileWriter;
        private readonly ChartDispatcherConfiguration _chartDispatcherConfiguration;

        public ChartsWriter(
            ChartsWriterContext chartsWriterContext,
            DrawingTextFileWriter drawingTextFileWriter,
            ChartDispatcherConfiguration chartDispatcherConfiguration)
        {
            _chartsWriterContext = chartsWriterContext;
            _drawingTextFileWriter = drawingTextFileWriter;
            _chartDispatcherConfiguration = chartDispatcherConfiguration;
        }

        public void Execute()
        {
            // If no paragraph unit carried "ChartFile" metadata, the flag stays false and no chart
            // file is rewritten, even when paths are listed. ChartParagraphUnitRoute therefore has
            // to handle the units before Execute runs.
            if (_chartsWriterContext.FoundChartParagraphUnits)
            {
                _drawingTextFileWriter.WriteFiles(_chartsWriterContext.ChartsFileRelativePaths, _chartDispatcherConfiguration);
            }
        }
    }
}
