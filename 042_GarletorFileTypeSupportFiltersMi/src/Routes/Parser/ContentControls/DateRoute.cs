/*
 * Marks the content control being parsed as a date picker: a w:date start tag sets the shared
 * context's Type to "DatePicker".
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class DateRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public DateRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Unlike the sibling routes, which accept anything but an end tag, this one accepts
            // only StartTag entities.
            return entity.EntityType == EntityType.StartTag && entity.Name == "w:date";
        }

        public void Handle(Entity entity)
        {
            // This overwrites any type set earlier for the same control, so the last matching
            // property tag wins.
            _contentControlParserContext.Type = "DatePicker";
        }
    }
}
