/*
 * Registers the factories for the slide writer: SlidesWriter itself, its dispatcher configuration,
 * the routes it uses, and the services those routes depend on. Each factory lambda resolves its
 * constructor arguments from the container it receives, so dependencies are looked up when an
 * instance is built rather than at registration time.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
	internal static class SlidesRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c => new SlideParagraphUnitRoute(c.Resolve<DrawingTextWriterContext>()));
			container.Register(c => new SlideDispatcherConfiguration(c));
			container.Register(c => new SlidesWriter(c.Resolve<PowerPointWriterContext>(), c.Resolve<SlideDispatcherConfiguration>(), c.Resolve<DrawingTextFileWriter>()));
			container.Register(c => new DrawingFallbackWriterRoute(c.Resolve<DrawingTextFallbackWriterService>()));
			container.Register(c => new SlideNamespacesRoute(c.Resolve<DrawingTextFileNamespacesService>()));
			container.Register(c => new DrawingTextWriterRoute(c.Resolve<DrawingTextWriterService>()));
			// This is the only registration here marked AsSingleInstance. The two
			// NonVisualDrawingProperties routes below both resolve AlternativeTextWriterContext,
			// so they can share one context.
			container.Register(c => new AlternativeTextWriterContext()).AsSingleInstance();
			container.Register(c => new NonVisualDrawingPropertiesParagraphUnitRoute(c.Resolve<AlternativeTextWriterContext>()));
			// Resolves ReplaceAltTextWithTranslationService and Table.TableWriterService, which
			// are registered further down. This works because the lambda body runs only when the
			// route is built.
			container.Register(c => new NonVisualDrawingPropertiesRoute(c.Resolve<AlternativeTextWriterContext>(), c.Resolve<ReplaceAltTextWithTranslationService>(), c.Resolve<Table.TableWriterService>(), c.Resolve<DrawingTextWriterContext>()));
			container.Register(c => new ReplaceAltTextWithTranslationService(c.Resolve<DispatchContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<PowerPointParagraphUnitTextExtractor>()));
			container.Register(c => new SlideRelationshipWriter(c.Resolve<PowerPointWriterContext>(), c.Resolve<Hyperlinks.IllustrationRelationshipWriterService>()));
			container.Register(c => new PresentationSlideRoute(c.Resolve<PowerPointWriterContext>()));
			container.Register(c => new Table.TableWriterService(c.Resolve<EntityScopeContext>(), c.Resolve<PowerPointWriterContext>(), c.Resolve<Table.TableWriterContext>()));
			container.Register(c => new SlideCreationIdRoute(c.Resolve<PowerPointWriterContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<DrawingTextWriterContext>()));
		}
	}
}
