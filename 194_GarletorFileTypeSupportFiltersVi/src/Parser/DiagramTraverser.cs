using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Parser
{
    /// <summary>
    /// Walks a drawing for the parser: the document (its fonts, properties, headers and footers), then each page,
    /// then each master the pages use, with the page or master being read kept in the parser context. The comments of
    /// a page that no paragraph of it took are not carried to the next page.
    /// </summary>
    internal class DiagramTraverser
    {
        private readonly IMessageBus _messageBus;
        private readonly VisioParserContext _parserContext;
        private readonly CommentsParserContext _commentsParserContext;
        private readonly UsedMasterService _usedMasterService;

        public DiagramTraverser(IMessageBus messageBus, VisioParserContext parserContext, CommentsParserContext commentsParserContext,
            UsedMasterService usedMasterService)
        {
            _messageBus = messageBus;
            _parserContext = parserContext;
            _commentsParserContext = commentsParserContext;
            _usedMasterService = usedMasterService;
        }

        public void Traverse(Diagram diagram)
        {
            _commentsParserContext.Reviewers.AddRange(diagram.Reviewers);
            _messageBus.Publish(new DiagramElementMessage<Diagram>(diagram));

            foreach (Page page in diagram.Pages)
            {
                _parserContext.CurrentPageId = page.ID.ToString(CultureInfo.InvariantCulture);
                _messageBus.Publish(new DiagramElementMessage<Page>(page));
                _commentsParserContext.ClearStudioComments();
            }

            _parserContext.CurrentPageId = null;
            foreach (var master in _usedMasterService.GetUsedMasters(diagram))
            {
                _parserContext.CurrentMasterId = master.ID.ToString(CultureInfo.InvariantCulture);
                _messageBus.Publish(new DiagramElementMessage<Master>(master));
            }

            _parserContext.CurrentMasterId = null;
            _parserContext.CurrentShape = null;
        }
    }
}
