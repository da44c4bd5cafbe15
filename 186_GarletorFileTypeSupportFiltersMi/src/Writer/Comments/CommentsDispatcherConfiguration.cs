/*
 * Registers the routes used to rewrite a slide comments part: scope tracking, existing comment
 * tags, comment text, appending studio and file-level comments when a list closes, and the
 * copy-through route. The fallback is registered last, and routes that write a replacement tag
 * rely on it skipping entities they marked handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentsDispatcherConfiguration: IDispatcherConfiguration
	{
		private readonly Container _container;
		
		public CommentsDispatcherConfiguration(Container container)
		{
			_container = container;
		}
		
		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentTextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentListRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<FileLevelCommentListRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentsFallbackWriterRoute>());
		}
	}
}
