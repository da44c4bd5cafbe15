/*
 * Writes the content of a tag pair recognised as a quick insert, wrapped in the formatting for
 * that insert. The pair's tag id is mapped to a quick tag id, which is looked up in the constant
 * formatting map. That formatting is pushed onto the formatting writer, the pair's inner content
 * is sent back through the markup data dispatcher, and the formatting is then popped.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class QuickInsertTagPairRoute : FilterRoute<TagPairFound>
    {
        private readonly QuickInsertsService _quickInsertsService;
        private readonly FormattingWriterService _formattingWriterService;
        private readonly MarkupDataDispatcher _markupDataDispatcher;

        public QuickInsertTagPairRoute(QuickInsertsService quickInsertsService, FormattingWriterService formattingWriterService, MarkupDataDispatcher markupDataDispatcher)
        {
            _quickInsertsService = quickInsertsService;
            _formattingWriterService = formattingWriterService;
            _markupDataDispatcher = markupDataDispatcher;
        }

        protected override bool CanHandle(TagPairFound message)
        {
            return _quickInsertsService.IsQuickInsert(message.TagPair);
        }

        protected override void Handle(TagPairFound message)
        {
            var tagPair = message.TagPair;
            var quickTagId = _quickInsertsService.MapIdIfQuickInsert(tagPair.TagProperties.TagId.Id);
            // The mapped id must be a key of QuickTagIdToFormattingMap; the dictionary indexer
            // throws when it is not.
            var formattingForQuickInsert = FilterConstants.QuickInserts.QuickTagIdToFormattingMap[quickTagId];

            // The push and pop bracket the dispatch, so everything written for the nested content
            // sees this formatting. The pop must follow the dispatch so the enclosing formatting
            // applies again afterwards.
            _formattingWriterService.PushFormatting(formattingForQuickInsert);
            // Nested tags and placeholders inside the pair are handled by whichever routes the
            // dispatcher selects for them.
            _markupDataDispatcher.DispatchContentFrom(tagPair);
            _formattingWriterService.PopFormatting();
        }
    }
}
