/*
 * Fills the container with everything the PowerPoint writer needs. It first registers the shared
 * writer context, the progress reporter and the text extraction pair. It then calls each feature
 * area's registrar in turn. The context is a single instance and is also exposed as
 * ILanguageProvider, so both lookups return the same object. The text extractor depends on the
 * visitor, which depends on the two comment processors. All of these are resolved lazily through
 * factory lambdas, so they only need to be registered by the time something is resolved, not at
 * this point.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ContentTypes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Themes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer
{
	internal static class PowerPointWriterRegistrar
	{
		public static void Register(Container container)
		{
			// AsSingleInstance makes every route and writer share one context for the whole write.
			container.Register(c => new PowerPointWriterContext()).AsSingleInstance();
			// Resolves through the concrete registration instead of creating a new object, so
			// language lookups see the same languages the writer sets.
			container.Register<ILanguageProvider>(c => c.Resolve<PowerPointWriterContext>());
			// Progress is not reported during writing; this reporter fills the dependency without
			// doing anything.
			container.Register<IProgressReporter>(c => new NoProgressReporter());

			// Registered before its visitor dependency, which is fine because the lambda runs only
			// on resolve.
			container.Register(c => new PowerPointParagraphUnitTextExtractor(
				c.Resolve<ActiveContentParagraphService>(),
				c.Resolve<PowerPointTextExtractorVisitor>(),
				c.Resolve<ITextConversionService>()));

			// The visitor receives both the classic and modern comment processors, so extraction
			// can handle either comment format.
			container.Register(
				c => new PowerPointTextExtractorVisitor(
					c.Resolve<CommentsProcessor>(),
					c.Resolve<ModernCommentsProcessor>()));

			// The archive registrar comes first; the feature registrars below add their own types
			// to the same container.
			PowerPointArchiveRegistrar.Register(container);

			DocumentPropertiesRegistrar.Register(container);
			SlidesRegistrar.Register(container);
			SlideMastersRegistrar.Register(container);
			SlideLayoutsRegistrar.Register(container);
			ThemeRegistrar.Register(container);
			DrawingsRegistrar.Register(container);
			DiagramsRegistrar.Register(container);
			ChartsRegistrar.Register(container);
			UserShapesRegistrar.Register(container);
			EmbeddedFilesRegistrar.Register(container);
			PresentationRegistrar.Register(container);
			HyperlinksRegistrar.Register(container);
			HandoutMastersRegistrar.Register(container);
			NotesMasterRegistrar.Register(container);
			NotesRegistrar.Register(container);
			CommentsRegistrar.Register(container);
			FontMappingRegistrar.Register(container);
			ContentTypesRegistrar.Register(container);
			ModernCommentsRegistrar.Register(container);
		}
	}
}
