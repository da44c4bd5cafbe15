/*
 * Accepts every reference-content symbol message and forwards its SymbolPlaceholder to
 * PlaceholderFoundRoute, wrapped in a new PlaceholderFound message, so these symbols take the same
 * path as ordinary placeholders.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class ReferenceContentSymbolFoundRoute : IRoute<ReferenceContentSymbolFound>
    {
        private readonly PlaceholderFoundRoute _placeholderFoundRoute;

        public ReferenceContentSymbolFoundRoute(PlaceholderFoundRoute placeholderFoundRoute)
        {
            _placeholderFoundRoute = placeholderFoundRoute;
        }

        public bool CanHandle(ReferenceContentSymbolFound message)
        {
            return true;
        }

        public void Handle(ReferenceContentSymbolFound placeholder)
        {
            // PlaceholderFoundRoute's CanHandle is not consulted; its Handle is called directly.
            _placeholderFoundRoute.Handle(new PlaceholderFound(placeholder.SymbolPlaceholder));
        }
    }
}
