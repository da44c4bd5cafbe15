/*
 * Supplies the routes used while dispatching inside a drawing paragraph, covering the paragraph
 * itself, paragraph properties, runs and line breaks. The list is resolved from the container on
 * the first Routes call. The same list instance is returned on every later call, so each route is
 * resolved once per configuration instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class DrawingParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes call, then holds the cached list.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public DrawingParagraphDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // Each paragraph-level and properties route is listed directly before its dispatch
                // counterpart. The list also contains DrawingParagraphDispatchRoute, which hands
                // work back to this same configuration.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<DrawingParagraphRoute>(),
                    _container.Resolve<DrawingParagraphDispatchRoute>(),
                    _container.Resolve<StoreDrawingParagraphPropertiesRoute>(),
                    _container.Resolve<StoreDrawingParagraphPropertiesDispatchRoute>(),
                    _container.Resolve<DrawingRunDispatchRoute>(),
                    _container.Resolve<BreakRoute>(),
                    _container.Resolve<BreakDispatchRoute>()
                };
            }
            return _handlers;
        }
    }
}
