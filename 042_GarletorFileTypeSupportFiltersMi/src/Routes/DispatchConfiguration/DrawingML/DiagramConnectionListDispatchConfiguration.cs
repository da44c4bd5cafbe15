/*
 * Provides the two routes for a diagram connection list: one for a single connection and one that
 * dispatches the list. Both are resolved from the container when Routes is first called and cached
 * for later calls.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramConnectionListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public DiagramConnectionListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Only the first call fills the field; every later call goes straight to returning the
            // cached list.
            if (_routes == null)
            {
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DiagramConnectionRoute>(),
                    _container.Resolve<DiagramConnectionListDispatchRoute>()
                };
            }

            return _routes;
        }
    }
}
