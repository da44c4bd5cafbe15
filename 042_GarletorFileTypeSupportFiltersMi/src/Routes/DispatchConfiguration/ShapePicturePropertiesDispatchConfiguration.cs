/*
 * Supplies the four routes for shape picture property entities. Two are the transform and
 * handled-marking routes shared with the other shape property configurations, followed by the
 * picture properties dispatch route and a complex field batch route.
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
    internal class ShapePicturePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Filled on the first Routes() call and then returned unchanged, so the container resolves
        /// each route once per instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        private readonly Container _container;

        public ShapePicturePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // ComplexFieldBatchRoute is the only entry not found in the group or shape
                // properties lists, and it sits last.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<Objects2DTransformDispatchRoute>(),
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<ShapePicturePropertiesDispatchRoute>(),
                    _container.Resolve<ComplexFieldBatchRoute>(), 
                };
            }

            return _routes;
        }
    }
}
