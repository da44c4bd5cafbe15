/*
 * Runs the dispatching parser once over the presentation part, whose path the
 * PowerPointParserContext holds, then reports progress for that file. The caller passes the
 * dispatcher configuration, so the routes applied to the part are chosen outside this class.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    /// <summary>
    /// Reads the presentation part: its slides, masters, sections and default text styles.
    /// </summary>
    internal class PresentationParser
    {
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;

        public PresentationParser(PowerPointParserContext powerPointParserContext, IFileService fileService,
            DispatchingParserService dispatchingParserService, ProgressTracker progressTracker)
        {
            _powerPointParserContext = powerPointParserContext;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
        }

        public void Process(IDispatcherConfiguration dispatcherConfiguration)
        {
            // The path is read when Process is called, so it must already be set in the context by
            // then.
            var presentationFilePath = _powerPointParserContext.PresentationFilePath;
            // The stream is opened by the dispatcher through this factory, not here.
            _dispatchingParserService.Process(() => _fileService.Open(presentationFilePath), dispatcherConfiguration);
            // Progress is reported only after dispatching over the part has returned.
            _progressTracker.ReportProgressForCurrentFile(presentationFilePath);
        }
    }
}
