/*
 * Wires the notes master writer's pieces into the dependency container. A single
 * NotesMasterWriterContext instance is shared by the writer, the paragraph unit route and the
 * relationship writer. As a result, the path and flag recorded during routing are what the two
 * writers read. The placeholder shape route from the slide masters code is also registered here,
 * and the notes master dispatcher configuration resolves it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal static class NotesMasterRegistrar
	{
		public static void Register(Container container)
		{
			// AsSingleInstance gives every resolve below the same context object.
			container.Register(c => new NotesMasterWriterContext()).AsSingleInstance();
			container.Register(c => new NotesMasterWriter(c.Resolve<NotesMasterWriterContext>(), c.Resolve<DrawingTextFileWriter>(), c.Resolve<NotesMasterDispatcherConfiguration>(), c.Resolve<FontMappingRulesInterpreter>()));
			container.Register(c => new NotesMasterDispatcherConfiguration(c));
			container.Register(c => new NotesMasterParagraphUnitRoute(c.Resolve<DrawingTextWriterContext>(), c.Resolve<NotesMasterWriterContext>()));
			container.Register(c => new NotesMasterFallbackWriterRoute(c.Resolve<DrawingTextFallbackWriterService>()));
			container.Register(c => new NotesMasterTextWriterRoute(c.Resolve<DrawingTextWriterService>()));
			container.Register(c => new NotesMasterNamespaceRoute(c.Resolve<DrawingTextFileNamespacesService>()));
			container.Register(c => new SlideMasters.PlaceholderShapeRoute(c.Resolve<DispatchContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<PowerPointWriterContext>()));
			container.Register(c => new NotesMasterRelationshipWriter(c.Resolve<NotesMasterWriterContext>(), c.Resolve<IllustrationRelationshipWriterService>()));
		}
	}
}
