/*
 * Configures a dispatcher for diagram data files. It registers the diagram data model route first
 * and the general DispatchRoute second, resolving both from the container each time Configure is
 * called.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
    internal class DiagramDataDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public DiagramDataDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DiagramDataModelDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
