/*
 * Wires the styles writer's handling of MarkupReader.Entity items into a dispatcher: two route
 * objects are taken from the shared container, and their Handle methods are registered as handlers
 * for that entity type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    internal class StylesWriterConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public StylesWriterConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // The language-change route is registered before the fallback route.
            dispatcher.RegisterRoute<MarkupReader.Entity>(_container.Resolve<ChangeLanguageRoute>().Handle);
            dispatcher.RegisterRoute<MarkupReader.Entity>(_container.Resolve<FallbackEntityRoute>().Handle);
        }
    }
}
