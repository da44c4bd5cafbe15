/*
 * Supplies the route list that TextBodyDispatchRoute passes to ActiveDispatchRoutesService for
 * txBody elements. It holds TextBodyRoute, this dispatch route again, and the drawing paragraph
 * routes. The list is resolved from the Container once and reused.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class TextBodyDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// This is null until the first Routes call. After that the same list instance is returned.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public TextBodyDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // TextBodyRoute and TextBodyDispatchRoute both match txBody by local name alone,
                // and TextBodyRoute is placed first in the list.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<TextBodyRoute>(),
                    _container.Resolve<TextBodyDispatchRoute>(),
                    _container.Resolve<DrawingParagraphRoute>(),
                    _container.Resolve<DrawingParagraphDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
