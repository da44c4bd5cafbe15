/*
 * Registers three routes on the dispatcher in a fixed order. It follows the pattern of
 * ThreadedCommentsDispatcherConfiguration, but ThreadedCommentTextBodyDispatchRoute takes the
 * middle slot instead of ThreadedCommentsDispatchRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class ThreadedCommentDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public ThreadedCommentDispatcherConfiguration(Container container)
		{
			this._container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());

			dispatcher.RegisterRoute(_container.Resolve<ThreadedCommentTextBodyDispatchRoute>());

			dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
		}
	}
}
