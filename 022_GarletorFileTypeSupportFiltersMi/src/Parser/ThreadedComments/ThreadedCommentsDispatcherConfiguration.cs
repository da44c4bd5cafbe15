/*
 * Top-level dispatcher setup used by ThreadedCommentsParser. It registers ScopeContextRoute, then
 * ThreadedCommentsDispatchRoute, then DispatchRoute, so the threaded comments route sits between
 * the two shared routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class ThreadedCommentsDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public ThreadedCommentsDispatcherConfiguration(Container container)
		{
			this._container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute(_container.Resolve<ThreadedCommentsDispatchRoute>());
			dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
		}
	}
}
