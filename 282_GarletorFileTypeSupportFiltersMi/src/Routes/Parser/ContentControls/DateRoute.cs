/*
 * Marks the current content control as a date picker when a start tag named "w:date" arrives, by
 * setting the shared parser context's Type to "DatePicker". End tags, text and every other element
 * name leave the context unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    class DateRoute
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public DateRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public void Handle(Entity entity)
        {
            if (entity.EntityType != EntityType.StartTag || entity.Name != "w:date")
            {
                return;
            }

            // Plain assignment, so it replaces any Type another route set earlier on this shared
            // context.
            _contentControlParserContext.Type = "DatePicker";
        }
    }
}
