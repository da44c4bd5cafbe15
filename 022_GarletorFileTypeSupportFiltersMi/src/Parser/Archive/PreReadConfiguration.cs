/*
 * Configures a dispatcher for a pre-read pass. It registers a single route, PreReadDispatchRoute,
 * for Entity messages, resolved from the container given at construction. Unlike the full parsing
 * configuration, it registers no worksheet pre- or post-processing routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive
{
    class PreReadConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;
        public PreReadConfiguration(Container container)
        {
            _container = container;
        }
        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PreReadDispatchRoute>());
        }
    }
}
