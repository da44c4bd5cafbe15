/*
 * Catches the directionality entities named exactly "w:bidi" or "w:rtl". It writes nothing itself;
 * when FormattingService says bidirectional entities should be skipped, it flags the entity as
 * handled in DocxParserContext, and FallbackEntityRoute reads that flag.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    using Context;
    using Core.Infrastructure.MarkupReader;
    using Core.Routes;
    using Services;
    internal class DirectionalityEntityRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly FormattingService _formattingService;

        public DirectionalityEntityRoute(DocxParserContext docxParserContext, FormattingService formattingService)
        {
            _docxParserContext = docxParserContext;
            _formattingService = formattingService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:bidi" || entity.Name == "w:rtl";
        }

        public void Handle(Entity entity)
        {
            // When skipping is not wanted the flag stays unset, so the entity reaches the fallback
            // route and is written unchanged.
            if (_formattingService.ShouldSkipBidirectionalEntity())
            {
                _docxParserContext.SetEntityHandled();
            }
        }
    }
}
