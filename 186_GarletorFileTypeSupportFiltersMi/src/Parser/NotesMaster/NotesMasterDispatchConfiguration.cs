/*
 * Supplies the routes that handle markup inside a notes master: the master itself, shape trees,
 * shapes, pictures, groups, graphic frames, colour scheme maps, alternate content and notes
 * styles. The list is built from the container on the first call and reused on every later call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    internal class NotesMasterDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Stays null until Routes is first called; after that it always holds the same list.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public NotesMasterDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolving is deferred to this point because NotesMasterDispatchRoute takes this
            // configuration in its constructor and also appears in the list, so resolving it
            // during construction would form a cycle.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>()
                {
                    _container.Resolve<NotesMasterDispatchRoute>(),
                    _container.Resolve<NotesMasterRoute>(),
                    _container.Resolve<ShapeTreeRoute>(),
                    _container.Resolve<MasterShapeDispatchRoute>(),
                    _container.Resolve<MasterShapeRoute>(),
                    _container.Resolve<PictureRoute>(),
                    _container.Resolve<PictureDispatchRoute>(),
                    _container.Resolve<GroupRoute>(),
                    _container.Resolve<GroupDispatchRoute>(),
                    _container.Resolve<ColorSchemeMapRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                    _container.Resolve<MastersAlternateContentDispatchRoute>(),
                    _container.Resolve<NotesStyleDispatchRoute>()
                };
            }

            // Every call after the first returns the same list instance, so changes made to it by
            // a caller are seen by all later callers.
            return _handlers;
        }
    }
}
