/*
 * Builds the dispatcher for a comment part by registering seven routes, each resolved from the
 * shared container. They cover the scope context, comment and reply tags, comment text, the slide
 * and file-level comment lists, and finally the comments writer route also used for the authors
 * part.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentsDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public ModernCommentsDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernCommentRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernCommentTextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernCommentReplyRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernCommentListRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernFileLevelCommentListRoute>());
			dispatcher.RegisterRoute(_container.Resolve<ModernCommentsWriterRoute>());
		}
	}
}
