/*
 * Lists the routes applied inside a math run: a complex field batch route, a route that sets the
 * entity handled, and routes for math text, comment references, inserted and deleted math runs,
 * the math run itself and its collected properties. The math run dispatch route comes last. The
 * list is built from the container once, on the first Routes call.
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
    internal class MathRunDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// The list is cached after the first build, so the container resolves these nine route
        /// types only once per configuration instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public MathRunDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<ComplexFieldBatchRoute>(),
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<MathTextRoute>(),
                    _container.Resolve<CommentReferenceRoute>(),
                    _container.Resolve<InsertedMathRunRoute>(),
                    _container.Resolve<DeletedMathRunRoute>(),
                    _container.Resolve<MathRunRoute>(),
                    _container.Resolve<CollectMathRunPropertiesRoute>(),
                    _container.Resolve<MathRunDispatchRoute>()
                };
            }

            return _routes;
        }
    }
}
