/*
 * Specialises IllustrationsWriter for chart parts: the base class receives the chart dispatcher
 * configuration and the writer contexts, and this class only supplies which files to process.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts
{
    internal class ChartsWriter : IllustrationsWriter
    {
        public ChartsWriter(
            ExcelWriterContext excelWriterContext,
            DrawingWriterContext drawingWriterContext,
            ChartDispatcherConfiguration dispatcherConfiguration,
            TargetFileWriter targetFileWriter)
            : base(excelWriterContext, drawingWriterContext, dispatcherConfiguration, targetFileWriter)
        {
        }

        /// <summary>
        /// Only paths recorded in ChartFilesRelativePaths reach the base writer; if that collection
        /// is empty, no chart files are handed to it.
        /// </summary>
        protected override IEnumerable<string> GetRelativeIllustrationFilePaths()
        {
            return drawingWriterContext.ChartFilesRelativePaths;
        }
    }
}
