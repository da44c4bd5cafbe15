/*
 * Provides the route list for graphic data content, covering pictures, shapes, charts, groups,
 * canvases, content parts, text boxes and diagrams, with a complex field batch route at the end.
 * Most kinds appear as a dispatch route followed by its matching route, all resolved from the
 * container in the written order. The list is created once per instance on the first Routes call
 * and cached for every later call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class GraphicDataDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// A lazily filled cache; because the same list instance is returned each time, a caller
        /// that adds or removes routes changes the list that every later caller gets.
        /// </summary>
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;

        public GraphicDataDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // The list keeps exactly this order, so moving an entry changes the position at which
            // consumers of Routes see it. SetEntityHandledRoute, GraphicDataDispatchRoute and
            // ComplexFieldBatchRoute sit after all the shape-specific routes.
            return _routes ?? (_routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>
            {
                _container.Resolve<PictureDispatchRoute>(),
                _container.Resolve<PictureRoute>(),
                _container.Resolve<ShapeDispatchRoute>(),
                _container.Resolve<ShapeRoute>(),
                _container.Resolve<ChartReferenceRoute>(),
                _container.Resolve<OldShapeDispatchRoute>(),
                _container.Resolve<OldShapeRoute>(),
                _container.Resolve<OldShapeRepresentationsDispatchRoute>(),
                _container.Resolve<OldShapeRepresentationsRoute>(),
                _container.Resolve<GroupDispatchRoute>(),
                _container.Resolve<GroupRoute>(),
                _container.Resolve<CanvasDispatchRoute>(),
                _container.Resolve<CanvasRoute>(),
                _container.Resolve<ContentPartDispatchRoute>(),
                _container.Resolve<ContentPartRoute>(),
                _container.Resolve<OldGroupDispatchRoute>(),
                _container.Resolve<OldGroupRoute>(),
                _container.Resolve<TextBoxContentDispatchRoute>(),
                _container.Resolve<DiagramRoute>(),
                _container.Resolve<LockedCanvasRoute>(),
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<GraphicDataDispatchRoute>(),
                _container.Resolve<ComplexFieldBatchRoute>()
            });
        }
    }
}
