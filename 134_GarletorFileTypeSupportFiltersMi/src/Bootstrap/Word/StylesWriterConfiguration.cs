/*
 * Resolves four writer routes from a container and registers each with a dispatcher for Entity
 * items. The container is stored at construction and is only used later, when Configure runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    class StylesWriterConfiguration : IDispatcherConfiguration
    {
        /// <summary>
        /// Kept only so that Configure can resolve the route instances.
        /// </summary>
        private readonly Container _container;

        public StylesWriterConfiguration(Container container)
        {
            _container = container; 
        }

        public void Configure(IDispatcher dispatcher)
        {
            // Each route is resolved and registered in the order written here.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<StylesFontsRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ChangeLanguageRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DirectionalityEntityRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FallbackEntityRoute>());
        }
    }
}
