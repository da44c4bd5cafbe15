/*
 * Flags the style being processed as a list item as soon as the numbering service recognises a
 * numbering entity. The route only ever sets the flag to true; clearing it for the next style is
 * left to whoever owns the style processing context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Style
{
    internal class MarkParagraphAsListItemRoute
    {
        private readonly StyleProcessingContext _styleContext;
        private readonly NumberingService _numberingService;

        public MarkParagraphAsListItemRoute(StyleProcessingContext styleContext, NumberingService numberingService)
        {
            _styleContext = styleContext;
            _numberingService = numberingService;
        }

        public void Handle(Entity entity)
        {
            if (!_numberingService.IsNumberingEntity(entity))
            {
                return;
            }

            // Any later numbering entities in the same style set the flag again, which has no
            // further effect.
            _styleContext.IsListItem = true;
        }
    }
}
