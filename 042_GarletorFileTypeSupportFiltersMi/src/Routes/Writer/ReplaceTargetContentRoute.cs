using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    /// <summary>
    /// Puts the translation of the paragraph unit being written in place of its content: at the
    /// first entity inside the unit its properties and content are published (and written by the
    /// content routes), and every entity inside it is dropped. An entity another route wrote or
    /// dropped is not written again either.
    /// </summary>
    internal class ReplaceTargetContentRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly ReplaceTargetContentService _replaceTargetContentService;
        private readonly ParagraphUnitEventsPublisherService _paragraphUnitEventsPublisherService;
        private readonly BidiService _bidiService;
        private IParagraphUnit _publishedParagraphUnit;

        public ReplaceTargetContentRoute(DocxParserContext docxParserContext, DocxWriterContext docxWriterContext,
            ReplaceTargetContentService replaceTargetContentService, ParagraphUnitEventsPublisherService paragraphUnitEventsPublisherService,
            BidiService bidiService)
        {
            _docxParserContext = docxParserContext;
            _docxWriterContext = docxWriterContext;
            _replaceTargetContentService = replaceTargetContentService;
            _paragraphUnitEventsPublisherService = paragraphUnitEventsPublisherService;
            _bidiService = bidiService;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            _docxWriterContext.LastReadPosition = entity.Position;
            if (_docxWriterContext.EntityWasAlreadyHandled)
            {
                _docxParserContext.SetEntityHandled();
                return;
            }

            if (!_replaceTargetContentService.IsInsideReplacedContent(entity))
            {
                return;
            }

            _docxParserContext.SetEntityHandled();
            var paragraphUnit = _replaceTargetContentService.CurrentParagraphUnit;
            if (ReferenceEquals(paragraphUnit, _publishedParagraphUnit))
            {
                return;
            }

            _publishedParagraphUnit = paragraphUnit;
            _paragraphUnitEventsPublisherService.PublishParagraphUnitAndNonEmptyActiveParagraph(paragraphUnit);
            _bidiService.CloseOpenedBidiFormattings();
        }
    }
}
