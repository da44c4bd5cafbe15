/*
 * Lazily resolves and caches four routes for a drawing break: the run properties route and run
 * properties dispatch route, then the break dispatch route and the break route.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class DrawingBreakDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<IRoute<Entity>> _routes;

        public DrawingBreakDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // In this list the break dispatch route comes before the plain break route,
                // whereas DrawingParagraphDispatchConfiguration lists the plain break route first.
                // The trailing comma after the last entry is allowed in C# collection
                // initializers.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DrawingRunPropertiesRoute>(),
                    _container.Resolve<DrawingRunPropertiesDispatchRoute>(), 
                    _container.Resolve<DrawingBreakDispatchRoute>(),
                    _container.Resolve<DrawingBreakRoute>(),
                };
            }
            return _routes;
        }
    }
}
