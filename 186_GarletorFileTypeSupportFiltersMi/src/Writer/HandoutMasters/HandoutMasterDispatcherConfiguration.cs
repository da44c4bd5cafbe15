/*
 * Registers, in a fixed order, the routes that handle markup entities while a handout master part
 * is written back, resolving each route from the shared container. The routes cover namespaces,
 * text, list levels, drawing properties, hyperlinks, tables, font mapping and placeholder shapes.
 * The last one registered is a catch-all fallback whose CanHandle accepts every entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;
using Common = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal class HandoutMasterDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public HandoutMasterDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Each call resolves one route instance from the container and registers it for Entity
        /// messages. The scope-context route comes first and the fallback writer comes last.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            // This one is named through the full Core.Routes.Common path, and it is the first
            // route registered.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<Core.Routes.Common.ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<HandoutMasterNamespaceRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<HandoutMasterTextWriterRoute>());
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
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PlaceholderShapeRoute>());
            // Kept last because it accepts every entity and hands it to the drawing-text fallback
            // writer service.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<HandoutMasterFallbackWriterRoute>());
        }
    }
}
