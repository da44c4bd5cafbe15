/*
 * Sets up a dispatcher for writing relationship parts. Configure removes any routes the dispatcher
 * already had, then registers the relationship-target replacement route and, after it, the
 * fallback route. Both routes are resolved from the container passed to the constructor.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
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
            // Routes are cleared first so that routes from another configuration do not stay
            // registered alongside these two.
            dispatcher.ClearRoutes();
        	dispatcher.RegisterRoute<MarkupReader.Entity>(_container.Resolve<ReplaceRelationshipTargetContentRoute>());
            dispatcher.RegisterRoute<MarkupReader.Entity>(_container.Resolve<FallbackEntityRoute>());
        }
    }
}
