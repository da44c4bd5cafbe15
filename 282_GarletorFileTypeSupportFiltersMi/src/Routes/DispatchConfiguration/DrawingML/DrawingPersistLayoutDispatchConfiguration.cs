/*
 * Lists the routes for a drawing's persisted layout, in this order: shape-tree dispatch, a route
 * marking known entities as handled, and the persist layout dispatch route. The list is built once
 * on the first Routes call and cached.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    class DrawingPersistLayoutDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Element names handed to MarkEntityAsHandledRoute when it is resolved; the array holds
        /// only the shape tree element.
        /// </summary>
        private static readonly string[] KnownEntities = new[]
        {
            "dsp:spTree",
        };

        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public DrawingPersistLayoutDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<DrawingShapeTreeDispatchRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
                    _container.Resolve<DrawingPersistLayoutDispatchRoute>().Handle,
                };
            }

            return _routes;
        }
    }
}
