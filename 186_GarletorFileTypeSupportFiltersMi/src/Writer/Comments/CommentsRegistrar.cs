/*
 * Registers the comments writer components in the container. CommentsWriterContext is the only
 * registration marked AsSingleInstance, so every component resolving it works on one shared
 * instance: routes, the text file writer, the authors writer, the builder and the processor. That
 * shared instance is where paragraph units, comments, the author and the current markup writer are
 * exchanged. All other registrations are factory lambdas without AsSingleInstance, so their
 * lifetime follows the container's default.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal static class CommentsRegistrar
	{
		public static void Register(Container container)
		{
			// CommentsWriterContext (singleton)
			container.Register(c => new CommentsWriterContext()).AsSingleInstance();

			// CommentsWriter
			container.Register(
				c => new CommentsWriter(
					c.Resolve<CommentsDispatcherConfiguration>(),
					c.Resolve<StudioCommentsDispatcherConfiguration>(),
					c.Resolve<CommentsWriterContext>(),
					c.Resolve<PowerPointWriterContext>(),
					c.Resolve<PresentationWriterContext>(),
					c.Resolve<CommentsTextFileWriter>(),
					c.Resolve<IFileService>(),
					c.Resolve<CommentBuilder>()
					));

			// CommentsDispatcherConfiguration
			container.Register(c => new CommentsDispatcherConfiguration(c));

			// The fallback route receives the dispatch context as well as the shared comments
			// context.
			container.Register(c => new CommentsFallbackWriterRoute(
				c.Resolve<DispatchContext>(),
				c.Resolve<CommentsWriterContext>()));

			// The route's parameter is typed CommentsWriterContextBase, and resolving
			// CommentsWriterContext passes it the singleton. As a result, the paragraph units it
			// stores are the ones the writers read.
			container.Register(c => new CommentsParagraphUnitRoute(c.Resolve<CommentsWriterContext>()));

			container.Register(
				c => new CommentTextRoute(
					c.Resolve<CommentsWriterContext>(),
					c.Resolve<ParagraphUnitTextExtractor>(),
					c.Resolve<DispatchContext>(),
					c.Resolve<EntityScopeContext>())
				);
			container.Register(c => new CommentRoute(c.Resolve<CommentsWriterContext>()));

			// This writer also gets the singleton through a base-typed parameter. It is the
			// component that sets MarkupWriter and the current file path on the shared context.
			container.Register(c => new CommentsTextFileWriter(
				c.Resolve<PowerPointWriterContext>(),
				c.Resolve<CommentsWriterContext>(),
				c.Resolve<TargetFileWriter>())
			);

			container.Register(
				c => new CommentListRoute(c.Resolve<CommentsWriterContext>(), c.Resolve<CommentBuilder>(), c.Resolve<PresentationWriterContext>(), c.Resolve<PowerPointWriterContext>())
			);

			// Dispatcher configurations receive the container itself rather than resolved
			// dependencies.
			container.Register(c => new StudioCommentsDispatcherConfiguration(c));

			container.Register(c => new CommentAuthorsDispatcherConfiguration(c));
			container.Register(
				c => new CommentAuthorsWriter(c.Resolve<CommentsWriterContext>(),
											  c.Resolve<CommentsTextFileWriter>(),
											  c.Resolve<CommentAuthorsDispatcherConfiguration>(),
											  c.Resolve<PowerPointWriterContext>(),
											  c.Resolve<PresentationWriterContext>(),
											  c.Resolve<IFileService>()));
			container.Register(
				c => new CommentAuthorsRoute(c.Resolve<CommentsWriterContext>(), c.Resolve<DispatchContext>(),
											 c.Resolve<PptxTextConversionService>(),
											 c.Resolve<PresentationWriterContext>()));
			container.Register(
				c => new CommentAuthorsListRoute(c.Resolve<CommentsWriterContext>(), c.Resolve<PresentationWriterContext>()));

			// The processor shares the singleton context, so the comments it adds and the author
			// it creates are visible to the writers and to CommentBuilder.
			container.Register(
				c => new CommentsProcessor(c.Resolve<CommentsWriterContext>(),
										   c.Resolve<PptxTextConversionService>(),
										   c.Resolve<PresentationWriterContext>(),
										   c.Resolve<PowerPointWriterContext>()));

			container.Register(
				c => new FileLevelCommentListRoute(c.Resolve<CommentsWriterContext>(), c.Resolve<PresentationWriterContext>(), c.Resolve<CommentBuilder>()));

			// CommentBuilder is also built on the shared context. CommentsWriter, CommentListRoute
			// and FileLevelCommentListRoute each resolve it.
			container.Register(c => new CommentBuilder(c.Resolve<CommentsWriterContext>()));
		}
	}
}
