/*
 * Flags the style being parsed as a list item when NumberingService recognizes the entity as a
 * numbering entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class MarkParagraphAsListItemRoute:IRoute<Entity>
    {
        private readonly StyleContext _styleContext;
        private readonly NumberingService _numberingService;

        public MarkParagraphAsListItemRoute(StyleContext styleContext, NumberingService numberingService)
        {
            _styleContext = styleContext;
            _numberingService = numberingService;
        }

        public bool CanHandle(Entity entity)
        {
            return _numberingService.IsNumberingEntity(entity);
        }

        public void Handle(Entity entity)
        {
            // This route only sets the flag to true, never back to false, so repeated numbering
            // entities within one style leave it true.
            _styleContext.IsListItem = true;
        }
    }
}
