/*
 * Reads slide parts through one dispatcher built from the caller's configuration. Without usable
 * sections, every slide reference the presentation context holds is read in its order. With
 * sections, only the slides each section lists are read, and each section is wrapped in pre- and
 * post-process messages. Each slide goes through the same steps: the content locator is pointed at
 * it, a pre-process message is published, its part is parsed, a post-process message is published,
 * and progress is reported for its path.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    /// <summary>
    /// Reads the slides in the presentation's order, section by section when it has sections:
    /// each slide is announced before its part is read and processed after it.
    /// </summary>
    internal class SlideParser
    {
        private readonly PresentationContext _presentationContext;
        private readonly SectionContext _sectionContext;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly SlideContentLocator _slideContentLocator;

        public SlideParser(PresentationContext presentationContext, SectionContext sectionContext, IFileService fileService,
            DispatchingParserService dispatchingParserService, ProgressTracker progressTracker, SlideContentLocator slideContentLocator)
        {
            _presentationContext = presentationContext;
            _sectionContext = sectionContext;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _slideContentLocator = slideContentLocator;
        }

        public void Process(IDispatcherConfiguration dispatcherConfiguration)
        {
            var dispatcher = new Dispatcher();
            dispatcherConfiguration.Configure(dispatcher);

            // Null sections are dropped; when none remain, the presentation order is used, so a
            // presentation without sections still has all its slides read.
            var sections = _sectionContext.Sections.Where(section => section != null).ToList();
            if (sections.Count == 0)
            {
                _presentationContext.ForEachSlideReference(slideReference => ProcessSlide(slideReference, dispatcher));
                return;
            }

            foreach (var section in sections)
            {
                dispatcher.Publish(new PreProcessSection(section));
                foreach (var slideRelationId in section.SlideIds)
                {
                    // Slide ids are resolved to references through the presentation context, in
                    // the order the section lists them.
                    ProcessSlide(_presentationContext.GetSlideReferenceByRelationId(slideRelationId), dispatcher);
                }

                dispatcher.Publish(new PostProcessSection(section));
            }
        }

        private void ProcessSlide(SlideReference slideReference, IDispatcher dispatcher)
        {
            // The location is set before the pre-process message, so handlers of that message and
            // routes inside the slide part already see this slide.
            _slideContentLocator.SetLocationInSlide(slideReference);
            dispatcher.Publish(new PreProcessSlide(slideReference));
            // The slide part is handed over as a function that opens it, and all of it is parsed
            // through the same dispatcher before the post-process message.
            _dispatchingParserService.Process(() => _fileService.Open(slideReference.SlidePath), dispatcher);
            dispatcher.Publish(new PostProcessSlide(slideReference));
            // Reported once per slide, after its post-process message.
            _progressTracker.ReportProgressForCurrentFile(slideReference.SlidePath);
        }
    }
}
