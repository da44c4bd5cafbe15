/*
 * Supplies the routes used to dispatch drawing markup, resolving them from the injected container
 * on the first call to Routes and reusing that list afterwards. The known-entities array is the
 * only argument handed to any route; every other entry is resolved with no argument.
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
    internal class DrawingDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;
        /// <summary>
        /// Four qualified names from the wp and a prefixes. The array itself goes to the container
        /// when MarkEntityAsHandledRoute is resolved, so that route receives these names.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            "wp:anchor",
            "wp:inline",
            "a:graphic",
            "a:graphicData"
        };

        public DrawingDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The null-coalescing assignment builds the eight-entry list once, and later calls
            // return that same instance, so a change one caller makes to it is seen by every later
            // caller. A null container is not caught by the constructor and only fails here, on
            // the first call.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<DrawingRoute>(),
                _container.Resolve<InlineDrawingRoute>(),
                _container.Resolve<InlineDispatchRoute>(),
                _container.Resolve<AnchorDispatchRoute>(),
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
                _container.Resolve<DrawingDispatchRoute>(),
                _container.Resolve<ComplexFieldBatchRoute>()
            });
        }
    }
}
