/*
 * Rewrites slide-master parts during the archive write. Execute either returns early or has the
 * drawing-text file writer process every collected slide-master path. It uses the slide-master
 * dispatcher configuration, which sets up the routes applied to each part's markup.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
    internal class SlideMastersWriter : IArchivePartWriter
    {
        private readonly SlideMastersWriterContext _slideMastersWriterContext;
        private readonly SlideMasterDispatcherConfiguration _dispatcherConfiguration;
        private readonly DrawingTextFileWriter _drawingTextFileWriter;
        private readonly FontMappingRulesInterpreter _fontMappingInterpreter;

        public SlideMastersWriter(SlideMastersWriterContext slideMastersWriterContext, SlideMasterDispatcherConfiguration dispatcherConfiguration, DrawingTextFileWriter drawingTextFileWriter, FontMappingRulesInterpreter fontMappingInterpreter)
        {
            _slideMastersWriterContext = slideMastersWriterContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _drawingTextFileWriter = drawingTextFileWriter;
            _fontMappingInterpreter = fontMappingInterpreter;
        }

        public void Execute()
        {
            // Skips only when all three conditions fail: no slide-master paragraph units arrived,
            // alignment and directionality stay unchanged, and font mapping cannot apply. For
            // example, a master with no translated text is still rewritten when font mapping can
            // apply.
            if (!_slideMastersWriterContext.FoundSlideMasterParagraphUnits && !_drawingTextFileWriter.ShouldChangeAlignmentAndDirectionality() && !_fontMappingInterpreter.CanApplyFontMapping())
            {
                return;
            }

            _drawingTextFileWriter.WriteFiles(_slideMastersWriterContext.RelativeSlideMasterPaths, _dispatcherConfiguration);
        }
    }
}
