/*
 * Supplies the ordered handler list for a color scheme element. The list is resolved from the
 * container on the first call to Routes and cached in _routes, so later calls return the same
 * list. ColorSchemeRoute comes first, then a MarkEntityAsHandledRoute built with the KnownEntities
 * names, then ColorSchemeDispatchRoute last.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML.Themes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML.Themes
{
    internal class ColorSchemeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        public ColorSchemeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Resolution happens once per configuration instance; a null field is the only sign
            // that the list has not been built yet.
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<ColorSchemeRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
                    _container.Resolve<ColorSchemeDispatchRoute>().Handle
                };
            }

            return _routes;
        }

        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Prefixed element names given to MarkEntityAsHandledRoute when it is resolved; because
        /// the array is static, every instance of this configuration shares it.
        /// </summary>
        private static readonly string[] KnownEntities =
        {
            "a:accent1",
            "a:accent2",
            "a:accent3",
            "a:accent4",
            "a:accent5",
            "a:accent6",
            "a:dk1",
            "a:dk2",
            "a:folHlink",
            "a:hlink",
            "a:lt1",
            "a:lt2",
            "a:extLst"
        };
    }
}
