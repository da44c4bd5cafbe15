/*
 * Registers a new AbstractNumber in NumberingParserContext for each abstractNum start tag that has
 * a non-blank w:abstractNumId. AbstractNumIdRoute can later find that entry by its id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using StringExtensions = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions.StringExtensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class AbstractNumberingRoute: IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingContext;

        public AbstractNumberingRoute(NumberingParserContext numberingContext)
        {
            _numberingContext = numberingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so one abstractNum element adds at most one entry. Any other
            // entity type with this local name is accepted.
            if (!entity.LocalNameIs("abstractNum") || entity.IsEndTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            ExtractAbstractNumberId(entity);
        }

        private void ExtractAbstractNumberId(Entity entity)
        {
            var value = entity.GetAttributeValue("w:abstractNumId");
            // A blank or missing id adds nothing. No check is made for an id that is already
            // present, so a repeated id adds a repeated entry.
            if (!StringExtensions.IsNullOrWhiteSpace(value))
            {
                _numberingContext.Add(new AbstractNumber(value));
            }
        }
    }
}
