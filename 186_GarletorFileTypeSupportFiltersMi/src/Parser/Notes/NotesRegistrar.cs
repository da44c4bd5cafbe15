/*
 * Registers the notes-parsing types in the dependency container, building each one by resolving
 * its constructor arguments through the factory's container argument. Only NotesContext is marked
 * as a single instance, so every route that resolves it shares the same current note. The other
 * registrations carry no such marking.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
  internal static class NotesRegistrar
  {
    public static void Register(Container container)
    {
      container.Register(c => new NotesContext()).AsSingleInstance();

      container.Register(c => new NotesParser(c.Resolve<NotesMaster.NotesMasterContext>(),
        c.Resolve<Core.Context.DrawingML.ThemeContext>(), c.Resolve<NotesDispatcherConfiguration>(),
        c.Resolve<IFileService>(), c.Resolve<Core.Parser.DispatchingParserService>(), c.Resolve<ProgressTracker>(),
        c.Resolve<SlideContentLocation.SlideContentLocator>()));

      // These two configurations capture the outer container instead of the factory argument c.
      // They use it later, when Configure or Routes runs, to resolve their routes.
      container.Register(c => new NotesDispatcherConfiguration(container));
      container.Register(c => new NotesDispatchConfiguration(container));

      container.Register(c => new NotesDispatchRoute(c.Resolve<NotesDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
      container.Register(c => new NotesRoute(c.Resolve<Slides.SlideContentVisitor>(), c.Resolve<NotesContext>(), c.Resolve<ContextInfoService>()));
      // ProcessNoteRoute depends on NotesParser, which depends on NotesDispatcherConfiguration.
      // Resolving this route therefore also builds the notes dispatcher setup.
      container.Register(c => new ProcessNoteRoute(c.Resolve<Context.PowerPointParserContext>(), c.Resolve<Core.Relationships.RelationshipsFileProcessor>(), c.Resolve<NotesParser>(), c.Resolve<PresentationContext>()));
    }
  }
}
