/*
 * Returns the handler list for a theme element, built lazily from the container and cached:
 * ThemeElementsDispatchRoute first, then a MarkEntityAsHandledRoute given KnownEntities, then
 * ThemeDispatchRoute. Because the list is stored on first use, later changes to what the container
 * resolves do not reach this instance.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes
{
    internal class ThemeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        public ThemeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<ThemeElementsDispatchRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
                    _container.Resolve<ThemeDispatchRoute>().Handle
                };
            }

            return _routes;
        }

        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Four prefixed names given to MarkEntityAsHandledRoute when the list is built; the array
        /// is static and shared by all instances.
        /// </summary>
        private static readonly string[] KnownEntities =
        {
            "a:objectDefaults",
            "a:extraClrSchemeLst",
            "a:custClrLst",
            "a:extLst"
        };
    }
}
