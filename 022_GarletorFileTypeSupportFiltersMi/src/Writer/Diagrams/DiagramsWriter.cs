/*
 * Writes diagram data model files through the shared illustrations writer. It supplies the diagram
 * data model relative paths as the files to process and the diagram dispatcher configuration for
 * routing their markup.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams
{
    internal class DiagramsWriter : IllustrationsWriter
    {
        public DiagramsWriter(ExcelWriterContext excelWriterContext, DrawingWriterContext drawingWriterContext, DiagramDispatcherConfiguration dispatcherConfiguration, TargetFileWriter targetFileWriter)
            : base(excelWriterContext, drawingWriterContext, dispatcherConfiguration, targetFileWriter)
        {
        }

        protected override IEnumerable<string> GetRelativeIllustrationFilePaths()
        {
            return drawingWriterContext.DiagramDataModelFilesRelativePaths;
        }
    }
}
