/*
 * Decides whether the slide layout parts need rewriting. If they do, it hands every recorded slide
 * layout path to DrawingTextFileWriter together with the slide layout dispatcher configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal class SlideLayoutsWriter : IArchivePartWriter
    {
        private readonly SlideLayoutsWriterContext _slideLayoutsWriterContext;
        private readonly SlideLayoutDispatcherConfiguration _dispatcherConfiguration;
        private readonly DrawingTextFileWriter _drawingTextFileWriter;
        private readonly FontMappingRulesInterpreter _fontMappingInterpreter;

        public SlideLayoutsWriter(SlideLayoutsWriterContext slideLayoutsWriterContext, SlideLayoutDispatcherConfiguration dispatcherConfiguration, DrawingTextFileWriter drawingTextFileWriter, FontMappingRulesInterpreter fontMappingInterpreter)
        {
            _slideLayoutsWriterContext = slideLayoutsWriterContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _drawingTextFileWriter = drawingTextFileWriter;
            _fontMappingInterpreter = fontMappingInterpreter;
        }

        public void Execute()
        {
            // Writing is skipped only when all three checks fail: no slide layout paragraph units
            // were found, no alignment or directionality change is due, and font mapping cannot
            // apply. Example: with no paragraph units and no directionality change but font
            // mapping that applies, the condition is false and the layouts are still written.
            if (!_slideLayoutsWriterContext.FoundSlideLayoutParagraphUnits && !_drawingTextFileWriter.ShouldChangeAlignmentAndDirectionality() && !_fontMappingInterpreter.CanApplyFontMapping())
            {
                return;
            }

            _drawingTextFileWriter.WriteFiles(_slideLayoutsWriterContext.RelativeSlideLayoutPaths, _dispatcherConfiguration);
        }
    }
}
