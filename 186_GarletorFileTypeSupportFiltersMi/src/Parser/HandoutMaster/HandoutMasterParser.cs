/*
 * Reads each handout master of the presentation, in the order the PresentationContext lists them.
 * For each one it parses the master's theme, points the SlideContentLocator at that handout
 * master, runs the dispatching parser over the master's part with the handout master
 * configuration, and reports progress for that file. The relationships come from
 * PresentationContext, so the presentation part must have been read first. If there are no handout
 * masters, nothing happens.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
    /// <summary>
    /// Reads the handout masters of the presentation with their themes.
    /// </summary>
    internal class HandoutMasterParser
    {
        private readonly PresentationContext _presentationContext;
        private readonly HandoutMasterDispatcherConfiguration _dispatcherConfiguration;
        private readonly IFileService _fileService;
        private readonly MasterThemeParser _masterThemeParser;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly SlideContentLocator _slideContentLocator;

        public HandoutMasterParser(PresentationContext presentationContext, HandoutMasterDispatcherConfiguration dispatcherConfiguration,
            IFileService fileService, MasterThemeParser masterThemeParser, DispatchingParserService dispatchingParserService,
            ProgressTracker progressTracker, SlideContentLocator slideContentLocator)
        {
            _presentationContext = presentationContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _fileService = fileService;
            _masterThemeParser = masterThemeParser;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _slideContentLocator = slideContentLocator;
        }

        public void Process()
        {
            foreach (var handoutMasterRelationship in _presentationContext.HandoutMasterRelationships)
            {
                var handoutMasterFilePath = handoutMasterRelationship.FullTargetPath;
                // The theme and the location are set before the part is dispatched, so the routes
                // reached during dispatch see this master's state and not the previous one's.
                _masterThemeParser.ParseThemeForMaster(handoutMasterFilePath);
                _slideContentLocator.SetLocationInHandoutMaster(handoutMasterRelationship);
                // The dispatcher opens the part through this factory. The path it captures is
                // declared inside the loop, so each call opens its own master.
                _dispatchingParserService.Process(() => _fileService.Open(handoutMasterFilePath), _dispatcherConfiguration);
                // Progress is reported once per master file, after its part has been read.
                _progressTracker.ReportProgressForCurrentFile(handoutMasterFilePath);
            }
        }
    }
}
