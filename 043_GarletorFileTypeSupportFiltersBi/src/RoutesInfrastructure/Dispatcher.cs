/*
 * Sends a message to the routes of the provider on top of the active stack, calling Handle on each
 * route whose CanHandle accepts it.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
    internal class Dispatcher : IDispatcher
    {
        private readonly ActiveRoutesConfigurationProvider _activeRouteProvider;

        public Dispatcher(ActiveRoutesConfigurationProvider activeRouteProvider)
        {
            _activeRouteProvider = activeRouteProvider;
        }

        public void Publish(IMessage message)
        {
            // The lookup uses the exact runtime type, so routes registered for a base type or an
            // interface are not found.
            var routes = _activeRouteProvider.RoutesProvider.GetRoutes(message.GetType());
            foreach (var route in routes)
            {
                if (route.CanHandle(message))
                {
                    route.Handle(message);
                }
            }
        }
    }
}
