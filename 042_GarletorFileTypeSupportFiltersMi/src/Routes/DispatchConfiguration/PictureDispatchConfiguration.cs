/*
 * Builds, once per instance, the ordered route list for picture content. A set-handled route comes
 * first, then non-visual drawing property, shape picture property and picture routes, and a
 * complex field batch route last. The container is queried only on the first Routes call; the list
 * is then cached and returned as the same instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class PictureDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public PictureDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Unlike the paragraph configuration, no entry here takes an argument; each route is
            // resolved by its type alone.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>(),
                _container.Resolve<NonVisualDrawingPropertiesRoute>(),
                _container.Resolve<ShapePicturePropertiesDispatchRoute>(),
                _container.Resolve<PictureDispatchRoute>(),
                _container.Resolve<PictureRoute>(),
                _container.Resolve<ComplexFieldBatchRoute>()
            });
        }
    }
}
