/*
 * Writes translated text back into user shapes files by passing the user shapes path list and
 * UserShapesDispatcherConfiguration to DrawingTextFileWriter.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes
{
    internal class UserShapesWriter : IArchivePartWriter
    {
        private readonly UserShapesWriterContext _userShapesWriterContext;
        private readonly DrawingTextFileWriter _drawingTextFileWriter;
        private readonly UserShapesDispatcherConfiguration _dispatcherConfiguration;

        public UserShapesWriter(
            UserShapesWriterContext userShapesWriterContext,
            DrawingTextFileWriter drawingTextFileWriter,
            UserShapesDispatcherConfiguration dispatcherConfiguration)
        {
            _userShapesWriterContext = userShapesWriterContext;
            _drawingTextFileWriter = drawingTextFileWriter;
            _dispatcherConfiguration = dispatcherConfiguration;
        }

        public void Execute()
        {
            // Stays false unless UserShapesParagraphUnitRoute handled at least one unit before
            // Execute. In that case no user shapes file is rewritten, even when paths are listed.
            if (_userShapesWriterContext.FoundUserShapesParagraphUnits)
            {
                _drawingTextFileWriter.WriteFiles(_userShapesWriterContext.UserShapeFileRelativePaths, _dispatcherConfiguration);
            }
        }
    }
}
