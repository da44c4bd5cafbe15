/*
 * Re-emits cf formatting tag pairs. When a pair is the first of its clones, the font derived from
 * its start tag properties is pushed onto the formatting writer. The pair's inner content is then
 * dispatched back through the markup dispatcher, and the last clone pops that formatting. Cf pairs
 * that the quick-inserts service recognises are declined by CanHandle and left to other routes.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class CfTagPairRoute : FilterRoute<TagPairFound>
    {
        private readonly FormattingWriterService _formattingWriterService;
        private readonly FontMappingService _fontMappingService;
        private readonly MarkupDataDispatcher _markupDataDispatcher;
        private readonly QuickInsertsService _quickInsertsService;

        public CfTagPairRoute(FormattingWriterService formattingWriterService, FontMappingService fontMappingService, MarkupDataDispatcher markupDataDispatcher,
            QuickInsertsService quickInsertsService)
        {
            _formattingWriterService = formattingWriterService;
            _fontMappingService = fontMappingService;
            _markupDataDispatcher = markupDataDispatcher;
            _quickInsertsService = quickInsertsService;
        }

        protected override bool CanHandle(TagPairFound message)
        {
            ITagPair tagPair = message.TagPair;

            bool isCfTagPair = tagPair.StartTagProperties.DisplayText == "cf";
            // The quick-insert check runs only for cf pairs, so other tags never reach the
            // service.
            bool isQuickInsert = isCfTagPair && _quickInsertsService.IsQuickInsert(tagPair);

            return isCfTagPair && isQuickInsert == false;
        }

        protected override void Handle(TagPairFound message)
        {
            ITagPair tagPair = message.TagPair;

            if (message.TagPair.IsFirstOfItsClones())
            {
                var font = _fontMappingService.GetFontFromTagProperties(tagPair.StartTagProperties);
                _formattingWriterService.PushFormatting(font);
            }

            // Content is dispatched between the push and the pop, so nested markup is written
            // under this font. A pair that is both first and last of its clones pushes and pops
            // once around its content.
            _markupDataDispatcher.DispatchContentFrom(tagPair);

            if (message.TagPair.IsLastOfItsClones())
            {
                _formattingWriterService.PopFormatting();
            }
        }
    }
}
