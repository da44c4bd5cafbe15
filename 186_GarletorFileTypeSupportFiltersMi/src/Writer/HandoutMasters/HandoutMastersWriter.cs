/*
 * Rewrites handout master parts through DrawingTextFileWriter, using the handout master dispatcher
 * configuration, only when there is a reason to touch them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal class HandoutMastersWriter : IArchivePartWriter
    {
        private readonly HandoutMastersWriterContext _handoutMasterWriterContext;
        private readonly DrawingTextFileWriter _drawingTextFileWriter;
        private readonly HandoutMasterDispatcherConfiguration _dispatcherConfiguration;
        private readonly Core.Services.FontMappingRulesInterpreter  _fontMappingInterpreter;

        public HandoutMastersWriter(
            HandoutMastersWriterContext handoutMasterWriterContext,
            DrawingTextFileWriter drawingTextFileWriter,
            HandoutMasterDispatcherConfiguration dispatcherConfiguration,
            Core.Services.FontMappingRulesInterpreter fontMappingInterpreter)
        {
            _handoutMasterWriterContext = handoutMasterWriterContext;
            _drawingTextFileWriter = drawingTextFileWriter;
            _dispatcherConfiguration = dispatcherConfiguration;
            _fontMappingInterpreter = fontMappingInterpreter;
        }

        public void Execute()
        {
            // Skipped only when all three tests are false: no handout master paragraph units were
            // found, no alignment or directionality change is due, and no font mapping can apply.
            // If any one holds, every recorded handout master path is rewritten. The context flag
            // is read at call time, so it must be set before Execute runs.
            if (!_handoutMasterWriterContext.FoundHandoutMasterParagraphUnits &&
                 !_drawingTextFileWriter.ShouldChangeAlignmentAndDirectionality() &&
                 !_fontMappingInterpreter.CanApplyFontMapping())
            {
                return;
            }

            _drawingTextFileWriter.WriteFiles(_handoutMasterWriterContext.RelativeHandoutMasterPaths, _dispatcherConfiguration);
        }
    }
}
