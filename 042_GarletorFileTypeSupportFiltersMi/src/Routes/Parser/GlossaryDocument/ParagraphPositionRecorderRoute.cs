/*
 * Records where the current paragraph starts and ends. The Position of a w:p start tag and of its
 * end tag are stored as strings on the glossary context. DocPartEndRoute later writes them into
 * StartsAt and EndsAt metadata.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.GlossaryDocument
{
    internal class ParagraphPositionRecorderRoute : IRoute<Entity>
    {
        private readonly GlossaryDocumentParserContext _context;

        public ParagraphPositionRecorderRoute(GlossaryDocumentParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:p";
        }

        public void Handle(Entity entity)
        {
            // Each tag type overwrites only its own value, so the fields hold the most recent w:p
            // start and end seen.
            if (entity.IsStartTag())
            {
                _context.CurrentParagraphStartPosition = entity.Position.ToString();
            }

            if (entity.IsEndTag())
            {
                _context.CurrentParagraphEndPosition = entity.Position.ToString();
            }
        }
    }
}
