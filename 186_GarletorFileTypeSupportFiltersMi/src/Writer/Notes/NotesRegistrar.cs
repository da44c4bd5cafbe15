/*
 * Wires the notes writer's pieces into the dependency container, where each is built when
 * resolved. One NotesWriterContext instance is shared by the notes writer, the notes paragraph
 * unit route and the notes relationship writer. That shared instance is how paths and flags
 * recorded while routing reach the writers. The dispatcher configuration is handed the container
 * itself rather than resolved routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;
using HyperlinkRoute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks.HyperlinkRoute;
using PlaceholderShapeRoute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters.PlaceholderShapeRoute;
using PowerPointWriterContext = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.PowerPointWriterContext;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
	internal static class NotesRegistrar
	{
		public static void Register(Container container)
		{
			// AsSingleInstance makes every resolve below return the same context object, which is
			// what lets state recorded by one consumer be read by another.
			container.Register(c => new NotesWriterContext()).AsSingleInstance();
			// The writer depends on the context, the drawing text file writer, the dispatcher
			// configuration and the font mapping interpreter. It reads all four when it decides
			// whether to rewrite the notes parts.
			container.Register(c => new NotesWriter(c.Resolve<NotesWriterContext>(), c.Resolve<DrawingTextFileWriter>(), c.Resolve<NotesDispatcherConfiguration>(), c.Resolve<FontMappingRulesInterpreter>()));
			container.Register(c => new NotesDispatcherConfiguration(c));
			container.Register(c => new NotesParagraphUnitRoute(c.Resolve<DrawingTextWriterContext>(), c.Resolve<NotesWriterContext>()));
			container.Register(c => new NotesFallbackWriterRoute(c.Resolve<DrawingTextFallbackWriterService>()));
			container.Register(c => new NotesTextWriterRoute(c.Resolve<DrawingTextWriterService>()));
			container.Register(c => new NotesNamespaceRoute(c.Resolve<DrawingTextFileNamespacesService>()));
			container.Register(c => new NotesRelationshipWriter(c.Resolve<NotesWriterContext>(), c.Resolve<IllustrationRelationshipWriterService>()));
		}
	}
}
