/*
 * Registers the presentation part's routes on a dispatcher and resolves each route from the
 * container when Configure runs. The registration order is fixed: scope and section routes first,
 * then the list-level and slide-id routes, then the two font-mapping routes. The fallback route
 * comes last; it accepts every entity and copies it to the output unless the handled flag is set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class PresentationDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public PresentationDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SectionWriterRoute>());
            // This route marks entities as handled, and the defRPr font-mapping route registered
            // below declines any entity that carries that mark.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PresentationListLevelParagraphPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PresentationSlideIdRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FontMappingDefaultRunPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FontMappingStyleFontRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PresentationFallbackWriterRoute>());
        }
    }
}
