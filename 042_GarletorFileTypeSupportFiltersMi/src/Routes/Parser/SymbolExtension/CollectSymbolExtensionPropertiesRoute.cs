/*
 * Appends every entity it receives to SymbolExtensionContext.Properties, the buffer that
 * AlternateContentForPropertiesDispatchRoute clears and seeds with the mc:AlternateContent start
 * tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.SymbolExtension
{
    internal class CollectSymbolExtensionPropertiesRoute : IRoute<Entity>
    {
        private readonly SymbolExtensionContext _context;

        public CollectSymbolExtensionPropertiesRoute(SymbolExtensionContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no filter here; the active dispatch configuration decides which entities
            // arrive.
            return true;
        }

        public void Handle(Entity entity)
        {
            _context.Properties.Append(entity);
        }
    }
}
