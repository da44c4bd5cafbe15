/*
 * Resolves four routes from the container and registers them on the dispatcher in this order:
 * ScopeContextRoute, CommentListRoute, FileLevelCommentListRoute, then
 * CommentsFallbackWriterRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class StudioCommentsDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public StudioCommentsDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// Routes are resolved each time Configure runs, not when the configuration object is
			// constructed.
			dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute(_container.Resolve<CommentListRoute>());
			dispatcher.RegisterRoute(_container.Resolve<FileLevelCommentListRoute>());
			dispatcher.RegisterRoute(_container.Resolve<CommentsFallbackWriterRoute>());
		}
	}
}
