/*
 * Supplies the handler list for drawing content, resolving each route from the container on the
 * first call to Routes and caching the list. The anchor and inline dispatch routes follow the
 * drawing route, the two handled-flag routes come next, and the drawing dispatch route comes last.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class DrawingDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        //Identified doc description content
        private readonly string[] _knownEntities = new[]
        {
            // anchor
            "wp:anchor",
            // inline
            "wp:inline",
            // graphic
            "a:graphic", "a:graphicData"
        };

        public DrawingDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes != null) return _routes;

            // The list keeps insertion order, so anything that iterates it reaches
            // DrawingDispatchRoute after all the other entries.
            _routes = new List<Action<Entity>>
            {
                //anchor & inline
                _container.Resolve<DrawingRoute>().Handle,
                _container.Resolve<InlineDispatchRoute>().Handle,
                _container.Resolve<AnchorDispatchRoute>().Handle,
                //SetEntityHandled & MarkEntityAsHandled
                _container.Resolve<SetEntityHandledRoute>().Handle,
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                //drawing
                _container.Resolve<DrawingDispatchRoute>().Handle
            };
            return _routes;
        }
    }
}
