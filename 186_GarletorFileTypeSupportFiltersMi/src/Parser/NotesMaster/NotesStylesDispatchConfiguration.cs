using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    /// <summary>
    /// Supplies the routes active inside a notesStyle element: the notesStyle dispatch and closing
    /// routes, and the routes for default and per-level paragraph properties. The list is resolved
    /// from the container on the first call and then reused. The paragraph property routes fill the
    /// drawing formatting context, and NotesStyleRoute reads it from there when notesStyle closes.
    /// </summary>
    internal class NotesStylesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public NotesStylesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<NotesStyleDispatchRoute>(),
                    _container.Resolve<NotesStyleRoute>(),
                    _container.Resolve<DefaultParagraphPropertiesDispatchRoute>(),
                    _container.Resolve<ListLevelParagraphPropertiesRoute>(),
                    _container.Resolve<ListLevelParagraphPropertiesDispatchRoute>()
                };
            }
            return _handlers;
        }
    }
}
