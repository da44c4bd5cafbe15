/*
 * Lazily builds and caches the handler list for a theme elements element. The color scheme and
 * font scheme dispatch routes come first, then a MarkEntityAsHandledRoute given KnownEntities,
 * then ThemeElementsDispatchRoute itself. The two scheme dispatch routes are the same types that
 * close ColorSchemeDispatchConfiguration and FontSchemeDispatchConfiguration.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes
{
    internal class ThemeElementsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        public ThemeElementsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<ColorSchemeDispatchRoute>().Handle,
                    _container.Resolve<FontSchemeDispatchRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
                    _container.Resolve<ThemeElementsDispatchRoute>().Handle
                };
            }

            return _routes;
        }

        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// The two names "a:fmtScheme" and "a:extLst", passed to MarkEntityAsHandledRoute at
        /// resolution.
        /// </summary>
        private static readonly string[] KnownEntities =
        {
            "a:fmtScheme",
            "a:extLst"
        };
    }
}
