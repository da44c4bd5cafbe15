/*
 * Supplies the handler list for legacy shape groups. The first call to Routes() resolves each
 * route from the container and stores the bound Handle delegates, and later calls reuse that list.
 * The _knownEntities array of prefixed element names is passed into the container when the marker
 * route is resolved.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Readers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class OldGroupDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Element names from several prefixes (wd, v, x, o), written as prefix:localName. The
        /// array is given only to MarkEntityAsHandledRoute, so adding a name here affects that
        /// route alone.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            //wd namespace
            "wd:anchorLock",

            //v namespace
            "v:arc",
            //x namespace
            "x:ClientData",
            //o namespace
            "o:clippath",
            //v namespace
            "v:curve",
            //o namespace
            "o:diagram",
            //v namespace
            "v:group",
            "v:image",
            "v:line",
            //o namespace
            "o:lock",
            //v namespace
            "v:oval",
            "v:polyline",
            "v:rect",
            "v:roundrect",
            "v:shape",
            "v:shapetype",
            
            //wd namespace
            "wd:wrap"
        };

        public OldGroupDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // SetEntityHandledRoute sits first and the group routes last, with the shape and
                // shape representation routes between them.
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>().Handle,
                    _container.Resolve<OldShapeDispatchRoute>().Handle,
                    _container.Resolve<OldShapeRoute>().Handle,
                    _container.Resolve<OldShapeRepresentationsDispatchRoute>().Handle,
                    _container.Resolve<OldShapeRepresentationsRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                    _container.Resolve<OldGroupDispatchRoute>().Handle,
                    _container.Resolve<OldGroupRoute>().Handle
                };
            }
            return _routes;
        }
    }
}
