/*
 * Reads every slide layout that the current slide master lists. For each listed relation id, it
 * resolves the layout part through the master's relationships and registers a new layout template
 * under the master. It then points SlideContentLocator at that layout and runs the dispatching
 * parser over the part, so the layout routes store shapes and placeholders into the right
 * template. Progress is reported once each part is done.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    /// <summary>
    /// Reads the layouts of the current slide master, in the order the master lists them.
    /// </summary>
    internal class SlideLayoutParser
    {
        private readonly SlideTemplatesContext _slideTemplatesContext;
        private readonly SlideMasterContext _slideMasterContext;
        private readonly SlideLayoutDispatcherConfiguration _dispatcherConfiguration;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly SlideContentLocator _slideContentLocator;

        public SlideLayoutParser(SlideTemplatesContext slideTemplatesContext, SlideMasterContext slideMasterContext,
            SlideLayoutDispatcherConfiguration dispatcherConfiguration, IFileService fileService, DispatchingParserService dispatchingParserService,
            ProgressTracker progressTracker, SlideContentLocator slideContentLocator)
        {
            _slideTemplatesContext = slideTemplatesContext;
            _slideMasterContext = slideMasterContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _slideContentLocator = slideContentLocator;
        }

        /// <summary>
        /// The layouts' relationships come from the master's relationships.
        /// </summary>
        public void Process(Relationships slideMasterRelationships)
        {
            // This is read once before the loop, so every layout here is registered under the
            // master that is current when Process is called.
            var slideMasterId = _slideMasterContext.CurrentSlideMasterId;
            foreach (var slideLayoutId in _slideMasterContext.SlideLayoutRelationIds)
            {
                var slideLayoutRelationship = slideMasterRelationships.GetRelationship(slideLayoutId.RelationId);
                // A relation id with no relationship, a relationship with no full target path, or
                // a target file that does not exist is skipped without registering a template.
                if (slideLayoutRelationship?.FullTargetPath == null || !_fileService.FileExists(slideLayoutRelationship.FullTargetPath))
                {
                    continue;
                }

                // The returned template id is the key the locator and later lookups use to find
                // this layout.
                var templateId = _slideTemplatesContext.PrepareNewSlideLayout(slideMasterId, slideLayoutRelationship);
                var slideLayoutFilePath = slideLayoutRelationship.FullTargetPath;
                // The location must be set before dispatching, because the routes reach the
                // current layout through the locator while the part is parsed.
                _slideContentLocator.SetLocationInSlideLayout(slideLayoutFilePath, templateId);
                // The file is opened inside the lambda, so the dispatching parser decides when to
                // open it.
                _dispatchingParserService.Process(() => _fileService.Open(slideLayoutFilePath), _dispatcherConfiguration);
                _progressTracker.ReportProgressForCurrentFile(slideLayoutFilePath);
            }
        }
    }
}
