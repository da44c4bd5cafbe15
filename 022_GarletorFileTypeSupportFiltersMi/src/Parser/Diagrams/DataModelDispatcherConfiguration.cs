/*
 * Wires up the dispatcher for a diagram data model file by resolving five Entity routes from the
 * container and registering them in a fixed order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DataModelDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public DataModelDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // The namespace, data model and data-model dispatch routes all accept dataModel
            // entities, and DataModelDispatchRoute marks the entity handled, so keep their
            // relative order in mind when adding or moving a registration.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<Core.Routes.Common.ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DataModelNamespaceRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DataModelRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DataModelDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
