/*
 * Appends every entity it receives to the shared SymbolExtensionContext.Content buffer and does no
 * filtering of its own.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.SymbolExtension
{
    internal class CollectAlternateContentRoute : IRoute<Entity>
    {
        private readonly SymbolExtensionContext _extensionContext;

        public CollectAlternateContentRoute(SymbolExtensionContext extensionContext)
        {
            _extensionContext = extensionContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Accepts every entity; which entities it sees is decided by the dispatch
            // configuration that lists this route.
            return true;
        }

        public void Handle(Entity entity)
        {
            _extensionContext.Content.Append(entity);
        }
    }
}
