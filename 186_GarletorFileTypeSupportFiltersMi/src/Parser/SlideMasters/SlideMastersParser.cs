/*
 * Reads every slide master the presentation lists, in that order. For each master, it first parses
 * the master's theme. It then registers a master template carrying the theme's file name as theme
 * id, along with the right-to-left flag. Next it points SlideContentLocator at the master and
 * dispatches the master part through the slide master configuration, reporting progress after each
 * part. Setting the location before dispatching is what lets the master's routes store
 * placeholders and text styles into the template just registered.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
    /// <summary>
    /// Reads each slide master of the presentation with its theme; at the end of a master its
    /// layouts are read too (see the slide templates processor).
    /// </summary>
    internal class SlideMastersParser
    {
        private readonly PresentationContext _presentationContext;
        private readonly SlideTemplatesContext _slideTemplatesContext;
        private readonly SlideMasterDispatcherConfiguration _dispatcherConfiguration;
        private readonly IFileService _fileService;
        private readonly MasterThemeParser _masterThemeParser;
        private readonly SlideContentLocator _slideContentLocator;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly PowerPointParserContext _powerPointParserContext;

        public SlideMastersParser(PresentationContext presentationContext, SlideTemplatesContext slideTemplatesContext,
            SlideMasterDispatcherConfiguration dispatcherConfiguration, IFileService fileService, MasterThemeParser masterThemeParser,
            SlideContentLocator slideContentLocator, DispatchingParserService dispatchingParserService, ProgressTracker progressTracker,
            PowerPointParserContext powerPointParserContext)
        {
            _presentationContext = presentationContext;
            _slideTemplatesContext = slideTemplatesContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _fileService = fileService;
            _masterThemeParser = masterThemeParser;
            _slideContentLocator = slideContentLocator;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _powerPointParserContext = powerPointParserContext;
        }

        public void Process()
        {
            // Right-to-left is decided once from the source language and applied to every master.
            var rightToLeft = LanguageCulture.IsBidiLanguage(_powerPointParserContext.SourceLanguage);
            foreach (var slideMasterRelationship in _presentationContext.SlideMasterRelationships)
            {
                var slideMasterFilePath = slideMasterRelationship.FullTargetPath;
                // Only the file name of the theme path is kept, so a returned path such as
                // ppt/theme/theme1.xml gives theme1.xml, and a null path gives a null id.
                var themeId = Path.GetFileName(_masterThemeParser.ParseThemeForMaster(slideMasterFilePath));
                // The theme is parsed before the master template exists, so the template can be
                // created with its theme id.
                var slideMasterId = _slideTemplatesContext.PrepareNewSlideMaster(slideMasterRelationship, themeId, rightToLeft);

                _slideContentLocator.SetLocationInSlideMaster(slideMasterFilePath, slideMasterId);
                _dispatchingParserService.Process(() => _fileService.Open(slideMasterFilePath), _dispatcherConfiguration);
                // Progress is reported per master file, after its content has been dispatched.
                _progressTracker.ReportProgressForCurrentFile(slideMasterFilePath);
            }
        }
    }
}
