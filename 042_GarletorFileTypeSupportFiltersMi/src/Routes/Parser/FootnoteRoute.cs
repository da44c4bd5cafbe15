/*
 * Matches a single w:footnote element and passes it, together with the footnote parser context, to
 * the id-reading service's HandleTag. Unlike the plural dispatch routes, it neither flags a
 * context as handled nor uses the active-dispatch service. What happens to the footnote is decided
 * entirely by that service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class FootnoteRoute : IRoute<Entity>
    {
        private readonly FootnoteParserContext _footnoteContext;
        private readonly FootnoteAndEndnoteIdReader _footnoteAndEndnoteService;

        public FootnoteRoute(FootnoteParserContext footnoteContext, FootnoteAndEndnoteIdReader footonoteAndEndnoteService)
        {
            _footnoteContext = footnoteContext;
            _footnoteAndEndnoteService = footonoteAndEndnoteService;
        }
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:footnote";
        }
        public void Handle(Entity footnote)
        {
            _footnoteAndEndnoteService.HandleTag(_footnoteContext, footnote);
        }
    }
}
