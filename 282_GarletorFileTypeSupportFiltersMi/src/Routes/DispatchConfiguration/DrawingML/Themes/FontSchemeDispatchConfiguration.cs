/*
 * Builds the ordered handler list for a font scheme element once per instance: MajorFontRoute and
 * MinorFontRoute first, then a MarkEntityAsHandledRoute given KnownEntities, then
 * FontSchemeDispatchRoute. The container is asked for each handler only on the first call to
 * Routes. After that the list is kept in _routes and returned as is.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes
{
    internal class FontSchemeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        public FontSchemeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<MajorFontRoute>().Handle,
                    _container.Resolve<MinorFontRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
                    _container.Resolve<FontSchemeDispatchRoute>().Handle
                };
            }

            return _routes;
        }

        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Holds only "a:extLst", the single name this configuration passes to
        /// MarkEntityAsHandledRoute.
        /// </summary>
        private static readonly string[] KnownEntities =
        {
            "a:extLst"
        };
    }
}
