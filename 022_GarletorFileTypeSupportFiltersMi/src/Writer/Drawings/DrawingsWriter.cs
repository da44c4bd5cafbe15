/*
 * Adapts the shared illustration writer to drawings by forwarding all four constructor
 * dependencies to the base class and reporting the drawing context's file paths.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class DrawingsWriter : IllustrationsWriter
    {
        public DrawingsWriter(ExcelWriterContext excelWriterContext, DrawingWriterContext drawingWriterContext,
            DrawingDispatcherConfiguration dispatcherConfiguration, TargetFileWriter targetFileWriter)
            : base(excelWriterContext, drawingWriterContext, dispatcherConfiguration, targetFileWriter)
        {
        }

        /// <summary>
        /// Reads the inherited drawingWriterContext member, as this class keeps no field of its
        /// own.
        /// </summary>
        protected override IEnumerable<string> GetRelativeIllustrationFilePaths()
        {
            return drawingWriterContext.DrawingFilesRelativePaths;
        }
    }
}
