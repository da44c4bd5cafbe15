/*
 * Finishes the slide master named by the shared master context's current id, in a fixed order.
 * First the presentation's default text style entities are published again through a fresh
 * dispatcher. Then the stored templates update the master's placeholder shapes from text styles,
 * and every element of the master's content is visited inside a master page context. Last, the
 * layouts linked from the master's relationships file are parsed. State is shared through the
 * injected contexts: the current master id and file path, the stored templates, and the context
 * stack that the visit enters and leaves.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
    /// <summary>
    /// Completes a slide master once it has been read: the presentation's default text styles
    /// become the master's, the master's placeholders take their text styles, the master's own
    /// content is visited as a master page, and then the master's layouts are read.
    /// </summary>
    internal class SlideTemplatesProcessor
    {
        /// <summary>
        /// Metadata key under which the master page context records the target of the master's
        /// template file relationship.
        /// </summary>
        private const string SlideMasterRelativePathMetaKey = "SlideMasterRelativePath";

        private readonly SlideMasterContext _slideMasterContext;
        private readonly SlideTemplatesContext _slideTemplatesContext;
        private readonly PresentationContext _presentationContext;
        private readonly SlideContentVisitor _slideContentVisitor;
        private readonly ContextInfoService _contextInfoService;
        private readonly SlideLayoutParser _slideLayoutParser;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly DefaultTextStylesDispatcherConfiguration _defaultTextStylesDispatcherConfiguration;

        public SlideTemplatesProcessor(SlideMasterContext slideMasterContext, SlideTemplatesContext slideTemplatesContext,
            PresentationContext presentationContext, SlideContentVisitor slideContentVisitor, ContextInfoService contextInfoService,
            SlideLayoutParser slideLayoutParser, RelationshipsFileProcessor relationshipsFileProcessor,
            DefaultTextStylesDispatcherConfiguration defaultTextStylesDispatcherConfiguration)
        {
            _slideMasterContext = slideMasterContext;
            _slideTemplatesContext = slideTemplatesContext;
            _presentationContext = presentationContext;
            _slideContentVisitor = slideContentVisitor;
            _contextInfoService = contextInfoService;
            _slideLayoutParser = slideLayoutParser;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _defaultTextStylesDispatcherConfiguration = defaultTextStylesDispatcherConfiguration;
        }

        public void ProcessSlideTemplates()
        {
            var slideMasterId = _slideMasterContext.CurrentSlideMasterId;
            var slideMaster = _slideTemplatesContext.GetSlideMasterTemplate(slideMasterId);
            // With no stored template for the current id, the whole step is skipped, including the
            // default text styles and the layouts.
            if (slideMaster == null)
            {
                return;
            }

            ParseDefaultTextStyles();
            _slideTemplatesContext.UpdateMasterPlaceholderShapesFromTextStyles(slideMasterId);
            VisitSlideMasterContent(slideMaster);

            // The layouts are found through the relationships of the master's own part, read from
            // the current master file path, so they are parsed only after the master itself is
            // complete.
            var slideMasterRelationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_slideMasterContext.CurrentSlideMasterFilePath);
            _slideLayoutParser.Process(slideMasterRelationships);
        }

        /// <summary>
        /// The stored default text style entities of the presentation are read again while the
        /// master is the current location, so they become its default text styles.
        /// </summary>
        private void ParseDefaultTextStyles()
        {
            // A new dispatcher for each call, holding only the default text styles routes, so
            // these entities reach no other handler.
            var dispatcher = new Dispatcher();
            _defaultTextStylesDispatcherConfiguration.Configure(dispatcher);
            // Entities are published in the order the presentation context stored them; with none
            // stored, nothing is published.
            foreach (var entity in _presentationContext.DefaultTextStylesEntities)
            {
                dispatcher.Publish(entity);
            }
        }

        private void VisitSlideMasterContent(SlideMasterTemplate slideMaster)
        {
            // Every visited element is reported inside this master page context, which is left
            // again after the last element.
            var contextInfo = _contextInfoService.EnterContextAndSetStructureInfo("garletor:masterpage");
            contextInfo.SetMetaData(SlideMasterRelativePathMetaKey, slideMaster.TemplateFileRelationship.Target);
            foreach (ISlideElement element in slideMaster.Content)
            {
                element.AcceptVisitor(_slideContentVisitor);
            }

            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }
    }
}
