/*
 * Builds the ordered list of routes used with the choice-tag configuration. For shapes, graphic
 * frames, pictures, groups and diagram points it lists a plain route and then a matching dispatch
 * route. It then adds the embedded-object route and ends with the choice-tag dispatch route. All
 * twelve routes are resolved from the shared container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    class ChoiceTagDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ChoiceTagDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is created on the first call and cached, so later calls return the same
            // instance and the container is not asked again.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                    _container.Resolve<PictureRoute>(),
                    _container.Resolve<PictureDispatchRoute>(),
                    _container.Resolve<GroupRoute>(),
                    _container.Resolve<GroupDispatchRoute>(),
                    _container.Resolve<DiagramPointRoute>(),
                    _container.Resolve<DiagramPointDispatchRoute>(),
                    _container.Resolve<EmbeddedObjectRoute>(),
                    _container.Resolve<ChoiceTagDispatchRoute>(),
                };
            }

            return _handlers;
        }
    }
}
