/*
 * Accepts every entity it is offered and appends it to the Entities collection on the shared
 * parser context, acting as a catch-all collector.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class EntityBatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;

        public EntityBatchRoute(DocxParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        /// <summary>
        /// No filtering or transformation happens here, and each entity passed in is added as it
        /// is.
        /// </summary>
        public void Handle(Entity entity)
        {
            _context.Entities.Add(entity);
        }
    }
}
