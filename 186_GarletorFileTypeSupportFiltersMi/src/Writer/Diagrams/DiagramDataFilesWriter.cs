/*
 * Writes the diagram data files that are listed in the shared DiagramWriterContext. It hands those
 * relative paths, together with the diagram dispatcher configuration, to DrawingTextFileWriter,
 * which processes each file using the routes that configuration registers.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams
{
    internal class DiagramDataFilesWriter : IArchivePartWriter
    {
        private readonly DiagramWriterContext _diagramWriterContext;
        private readonly DrawingTextFileWriter _drawingTextFileWriter;
        private readonly DiagramDispatcherConfiguration _diagramDispatcherConfiguration;

        public DiagramDataFilesWriter(DiagramWriterContext diagramWriterContext, DrawingTextFileWriter drawingTextFileWriter, DiagramDispatcherConfiguration diagramDispatcherConfiguration)
        {
            _diagramWriterContext = diagramWriterContext;
            _drawingTextFileWriter = drawingTextFileWriter;
            _diagramDispatcherConfiguration = diagramDispatcherConfiguration;
        }

        public void Execute()
        {
            // The list is read when Execute runs, so it has to be filled before then. An empty
            // list is passed on unchanged.
            _drawingTextFileWriter.WriteFiles(_diagramWriterContext.DataFileRelativePaths, _diagramDispatcherConfiguration);
        }
    }
}
