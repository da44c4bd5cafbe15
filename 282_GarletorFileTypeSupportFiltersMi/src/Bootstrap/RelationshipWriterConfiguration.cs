/*
 * Configures a dispatcher for the relationship writer. It clears any existing routes, then
 * registers two Entity handlers resolved from the container stored at construction.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    internal class RelationshipWriterConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public RelationshipWriterConfiguration(Container container)
        {
            _container = container;
        }

        public virtual void Configure(IDispatcher dispatcher)
        {
            // Clearing first keeps routes from an earlier configuration from sitting alongside
            // these.
            dispatcher.ClearRoutes();

            dispatcher.RegisterRoute<Entity>(
                _container.Resolve<ReplaceRelationshipTargetContentRoute>().Handle);
            // Registered after the relationship-target route.
            dispatcher.RegisterRoute<Entity>(
                _container.Resolve<FallbackEntityRoute>().Handle);
        }
    }
}
