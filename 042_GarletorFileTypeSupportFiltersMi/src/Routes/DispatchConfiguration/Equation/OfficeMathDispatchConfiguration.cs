/*
 * Collects the routes for an Office Math element: complex field batch and dispatch routes, a route
 * that sets the entity handled, math run dispatch and run routes, element scope and comment range
 * routes, the Office Math dispatch and plain routes, and a route for fields with equations. Routes
 * builds this list from the container the first time and returns the cached list after that.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using System.Collections.Generic;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Equation
{
    internal class OfficeMathDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public OfficeMathDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Ten route types are resolved here in one pass, and the returned list keeps them
                // in the order written below.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<ComplexFieldBatchRoute>(),
                    _container.Resolve<ComplexFieldDispatchRoute>(),
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<MathRunDispatchRoute>(),
                    _container.Resolve<MathRunRoute>(),
                    _container.Resolve<ElementScopeRoute>(),
                    _container.Resolve<CommentRangeRoute>(),
                    _container.Resolve<OfficeMathDispatchRoute>(),
                    _container.Resolve<OfficeMathRoute>(),
                    _container.Resolve<FieldWithEquationRoute>()
                };
            }

            return _routes;
        }
    }
}
