/*
 * Sets up how a slide-layout part's markup is processed while writing. Configure resolves each
 * route from the container and registers it with the dispatcher for Entity items. The routes cover
 * scope tracking, root namespace handling, text writing, paragraph and list-level properties,
 * drawing properties, hyperlinks, tables, font mapping and placeholder shapes. The list ends with
 * a fallback writer whose CanHandle accepts every entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal class SlideLayoutDispatcherConfiguration : IDispatcherConfiguration
    {
        /// <summary>
        /// Routes are resolved from this container inside Configure, not in the constructor, so
        /// building this object needs nothing registered beyond the container itself.
        /// </summary>
        private readonly Container _container;

        public SlideLayoutDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Routes are added in the listed order. The fallback route, whose CanHandle returns true
        /// for any entity, is added last, so new routes with narrower checks belong above it.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SlideLayoutNamespacesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SlideLayoutTextWriterRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ListLevelParagraphPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<NonVisualDrawingPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<HyperlinkRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TablePropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableParagraphPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableGridRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableTextRunRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FontMappingDefaultRunPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FontMappingStyleFontRoute>());
            // PlaceholderShapeRoute and ListLevelParagraphPropertiesRoute are the same types the
            // slide-master registrar registers, so slide layouts and slide masters share how these
            // two routes are built.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PlaceholderShapeRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SlideLayoutFallbackWriterRoute>());
        }
    }
}
