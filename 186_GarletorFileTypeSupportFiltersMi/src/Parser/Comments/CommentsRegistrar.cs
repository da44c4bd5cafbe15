/*
 * Registers factories for the comment and comment-author parsing pieces in the container. Each
 * factory is a lambda that builds its object from other resolved services. The lambdas run only at
 * resolution, so each dependency has to be registered by then but not necessarily before this
 * point.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
	internal static class CommentsRegistrar
	{
		public static void Register(Container container)
		{
			// Only this registration is marked AsSingleInstance. CommentRoute, CommentTextRoute,
			// ThreadingInfoRoute and CommentAuthorRoute must share one CommentsContext, because
			// CommentRoute emits the comment that the other routes fill in.
			container.Register(c => new CommentsContext()).AsSingleInstance();
			container.Register(c => new ProcessCommentListRoute(c.Resolve<RelationshipsFileProcessor>(), c.Resolve<CommentListParser>(), c.Resolve<PresentationContext>()));
			container.Register(c => new CommentListParser(c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(), c.Resolve<CommentListDispatcherConfiguration>(), c.Resolve<ProgressTracker>()));
			// The dispatcher and dispatch configurations receive the container itself instead of
			// resolved services.
			container.Register(c => new CommentListDispatcherConfiguration(container));
			container.Register(c => new CommentListDispatchConfiguration(container));
			container.Register(c => new CommentListDispatchRoute(c.Resolve<CommentListDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
			container.Register(c => new CommentRoute(c.Resolve<CommentsContext>(), c.Resolve<CommentParagraphUnitService>(), c.Resolve<Context.PowerPointParserContext>()));
			container.Register(c => new CommentTextRoute(c.Resolve<CommentsContext>(), c.Resolve<PptxTextConversionService>(), c.Resolve<Core.Context.EntityScopeContext>()));
			// c.Resolve<IBilingualContentHandler> is passed as a method group rather than called,
			// so the handler is resolved each time a comment unit is output, not once here.
			container.Register(c => new CommentParagraphUnitService(c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<IBilingualContentHandler>));
			container.Register(c => new CommentAuthorsParser(
					c.Resolve<IFileService>(),
					c.Resolve<DispatchingParserService>(),
					c.Resolve<ProgressTracker>(),
					c.Resolve<CommentAuthorListDispatcherConfiguration>(),
					c.Resolve<Context.PowerPointParserContext>(),
					c.Resolve<RelationshipsFileProcessor>()));
			container.Register(c => new CommentAuthorListDispatcherConfiguration(container));
			container.Register(c => new CommentAuthorListDispatchConfiguration(container));
			container.Register(c => new CommentAuthorListDispatchRoute(c.Resolve<CommentAuthorListDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
			container.Register(c => new CommentAuthorRoute(c.Resolve<CommentsContext>(), c.Resolve<PptxTextConversionService>()));
			// ThreadingInfoRoute needs only the shared context, because it only writes the time
			// zone bias of the current comment.
			container.Register(c => new ThreadingInfoRoute(c.Resolve<CommentsContext>()));
		}
	}
}
