/*
 * Supplies the routes tried while content inside a notes element is dispatched. These are the two
 * notes routes, then shape-tree, shape, picture, group, graphic-frame and alternate-content
 * routes. The list is built lazily on the first Routes call and reused after that, so each route
 * is resolved from the container at most once per configuration instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
  internal class NotesDispatchConfiguration : IDispatchRoutesConfiguration
  {
    private readonly Container _container;
    /// <summary>
    /// Stays null until Routes is first called. After that the same list object is returned every
    /// time, so a caller that changes the list changes every later dispatch through this
    /// configuration.
    /// </summary>
    private List<IRoute<MarkupReader.Entity>> _handlers;

    public NotesDispatchConfiguration(Container container)
    {
      _container = container;
    }

    public List<IRoute<MarkupReader.Entity>> Routes()
    {
      if (_handlers == null)
      {
        _handlers = new List<IRoute<MarkupReader.Entity>>
        {
          _container.Resolve<NotesDispatchRoute>(),
          _container.Resolve<NotesRoute>(),
          _container.Resolve<ShapeTreeRoute>(),
          _container.Resolve<ShapeRoute>(),
          _container.Resolve<ShapeDispatchRoute>(),
          _container.Resolve<PictureRoute>(),
          _container.Resolve<PictureDispatchRoute>(),
          _container.Resolve<GroupRoute>(),
          _container.Resolve<GroupDispatchRoute>(),
          _container.Resolve<GraphicFrameRoute>(),
          _container.Resolve<GraphicFrameDispatchRoute>(),
          _container.Resolve<AlternateContentDispatchRoute>()
        };
      }

      return _handlers;
    }
  }
}
