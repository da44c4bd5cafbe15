/*
 * Wires the notes master parser and its routes into the container. NotesMasterContext is
 * registered as a single instance, so every route that resolves it shares one context. In
 * particular, NotesStyleRoute and NotesMasterRoute work on the same object. The other
 * registrations are factories that pull their dependencies from the container when they are
 * resolved.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    internal static class NotesMasterRegistrar
    {
        public static void Register(Container container)
        {
            // Sharing one instance is what lets NotesMasterRoute read, through this context, the
            // current notes master and the text styles that other routes have gathered.
            container.Register(c => new NotesMasterContext()).AsSingleInstance();
            container.Register(c => new NotesMasterParser(c.Resolve<Presentation.PresentationContext>(), c.Resolve<NotesMasterDispatcherConfiguration>(), c.Resolve<Core.Services.IFileService>(), c.Resolve<PowerPoint.Common.MasterThemeParser>(), c.Resolve<Core.Parser.DispatchingParserService>(), c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>(), c.Resolve<SlideContentLocation.SlideContentLocator>()));
            // The two configurations get the container itself because they resolve their routes
            // later, in Configure and Routes, rather than at construction.
            container.Register(c => new NotesMasterDispatcherConfiguration(container));
            container.Register(c => new NotesMasterDispatchConfiguration(container));
            container.Register(c => new NotesMasterDispatchRoute(c.Resolve<NotesMasterDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
            container.Register(c => new NotesMasterRoute(c.Resolve<Slides.SlideContentVisitor>(), c.Resolve<NotesMasterContext>(), c.Resolve<Presentation.PresentationContext>(), c.Resolve<Core.Services.ContextInfoService>(), c.Resolve<DefaultTextStylesDispatcherConfiguration>()));
            container.Register(c => new NotesStylesDispatchConfiguration(c));
            container.Register(c => new NotesStyleDispatchRoute(c.Resolve<NotesStylesDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
            container.Register(c => new NotesStyleRoute(c.Resolve<Core.Context.DrawingML.DrawingFormattingContext>(), c.Resolve<NotesMasterContext>()));
        }
    }
}
