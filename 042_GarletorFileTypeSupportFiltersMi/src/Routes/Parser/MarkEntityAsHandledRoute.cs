/*
 * A reusable route for the entity names passed to its constructor. It only calls SetEntityHandled
 * on the shared DocxParserContext and consumes nothing.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class MarkEntityAsHandledRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly string[] _entityNames;

        /// <summary>
        /// With no names passed, the params array is empty and CanHandle never matches.
        /// </summary>
        public MarkEntityAsHandledRoute(DocxParserContext context,params string[] entityNames)
        {
            _context = context;
            _entityNames = entityNames;
        }

        public bool CanHandle(Entity entity)
        {
            // Contains uses the default string equality, so matching is exact and case-sensitive.
            return _entityNames.Contains(entity.Name);
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();
        }
    }
}
