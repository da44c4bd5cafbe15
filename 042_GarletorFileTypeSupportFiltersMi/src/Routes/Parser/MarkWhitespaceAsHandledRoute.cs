/*
 * Matches any entity whose type is Whitespace, whatever its name, and only calls SetEntityHandled
 * on the shared DocxParserContext. Whitespace therefore reaches no consumer through this route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class MarkWhitespaceAsHandledRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;

        public MarkWhitespaceAsHandledRoute(DocxParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            // The test is on EntityType, not on Name.
            return entity.EntityType == EntityType.Whitespace;
        }

        public void Handle(Entity whitespace)
        {
            _context.SetEntityHandled();
        }
    }
}
