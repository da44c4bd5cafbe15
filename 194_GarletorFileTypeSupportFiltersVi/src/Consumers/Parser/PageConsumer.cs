/*
 * Drives the parsing of one page. Hidden pages are skipped unless the settings allow hidden
 * content. Otherwise the current shape is cleared, messages are published for the page sheet's
 * user section and annotations, and the page name is output as a paragraph unit. The shapes are
 * published when there are any, and finally a traversed message is published for the page.
 * Producing the name unit enters a custom page-name context through ContextInfoService and never
 * leaves it here. That context stays current for the shapes published afterwards, and
 * PageTraversedConsumer leaves it when the traversed message arrives, so the traversed publish
 * must stay last.
 */
using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Resources;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class PageConsumer : Consumer<DiagramElementMessage<Page>>
    {
        private readonly VisioParserContext _visioParserContext;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly ContextInfoService _contextInfoService;
        private readonly CommentsParserProcessor _commentsParserProcessor;
        private readonly IMessageBus _messageBus;

        public PageConsumer(VisioParserContext visioParserContext,
                            ContextInfoContext contextInfoContext,
                            GarletorFrameworkService garletorFrameworkService,
                            ParagraphUnitOutputService paragraphUnitOutputService,
                            ContextInfoService contextInfoService,
                            IMessageBus messageBus,
                            CommentsParserProcessor commentsParserProcessor)
        {
            _visioParserContext = visioParserContext;
            _contextInfoContext = contextInfoContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _contextInfoService = contextInfoService;
            _messageBus = messageBus;
            _commentsParserProcessor = commentsParserProcessor;
        }

        protected override void Consume(DiagramElementMessage<Page> message)
        {
            Page page = message.DiagramElement;

            if (IsHiddenPage(page))
            {
                return;
            }
            // Clears any shape left over from earlier processing before page-level elements are
            // published.
            _visioParserContext.CurrentShape = null;
            // Users and annotations are published before the page-name context is entered, so only
            // the shapes published later fall under that context.
            PublishDiagramElementMessage(page.PageSheet.Users);
            PublishDiagramElementMessage(page.PageSheet.Annotations);
            OutputPageNameParagraphUnit(page);
            // An empty shapes collection is not published at all.
            if (page.Shapes.Count > 0)
            {
                PublishDiagramElementMessage(page.Shapes);
            }         
            // Published even when the page has no shapes, so that the page-name context entered
            // above is always left again.
            PublishDiagramElementTraversedMessage(page);
        }

        private bool IsHiddenPage(Page page)
        {
            // Despite its name, isVisible is true when the page's UIVisibility is Hidden.
            bool isVisible = page.PageSheet.PageProps.UIVisibility.Value == UIVisibilityValue.Hidden;
            // Uses the non-short-circuit & on two bools. The page is skipped only when
            // ProcessHiddenContent is false and the page is hidden; with ProcessHiddenContent
            // true, a hidden page is processed like any other.
            return !_visioParserContext.Settings.ProcessHiddenContent & isVisible;
        }

        private void OutputPageNameParagraphUnit(Page page)
        {
            // The name unit is built from the page name alone. Structure information is set from
            // the context that GetPageNameContextInfo has just entered, and page-level comments
            // are attached before the unit is processed.
            var pageName = _garletorFrameworkService.CreateText(page.Name);
            IContextInfo pageNameContext = GetPageNameContextInfo(page.Name);
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(pageNameContext);
            _contextInfoContext.SetStructureInformationFor(paragraphUnit);
            paragraphUnit.Source.Add(pageName);
            // The page ID is written with the invariant culture so the metadata string does not
            // depend on the current culture settings.
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.PageIdForNameMetadataKey, page.ID.ToString(CultureInfo.InvariantCulture));
            _commentsParserProcessor.AddPageLevelStudioCommentsToParagraphUnit(paragraphUnit);
            _paragraphUnitOutputService.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Enters a new custom context for the page name and returns the context that is current
        /// afterwards, which is the one just entered. The matching leave happens when the page's
        /// traversed message is consumed.
        /// </summary>
        private IContextInfo GetPageNameContextInfo(string pageName)
        {
            _contextInfoService.EnterCustomContextAndSetStructureInfo(
                ContextInformationResources.PageNameContextInformationCode,
                ContextInformationResources.PageNameContextInformationName,
                ContextInformationResources.PageNameContextInformationDescription, pageName);
            return _contextInfoContext.CurrentContext();
        }

        /// <summary>
        /// Wraps any element in a DiagramElementMessage of its own static type, so the consumer
        /// registered for that type receives it.
        /// </summary>
        private void PublishDiagramElementMessage<T>(T diagramElement)
        {
            var message = new DiagramElementMessage<T>(diagramElement);
            _messageBus.Publish(message);
        }

        private void PublishDiagramElementTraversedMessage<T>(T diagramElement)
        {
            var message = new DiagramElementTraversedMessage<T>(diagramElement);
            _messageBus.Publish(message);
        }
    }
}
