/*
 * Lists the routes that ThreadedCommentsDispatchRoute switches dispatch to: the threadedComment
 * route, a namespaces route, the text start-tag store route and the text dispatch route, in that
 * order. The list is built on the first call and cached on the instance, so each route is resolved
 * once per configuration object.
 */
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class ThreadedCommentsDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<MarkupReader.Entity>> _handlers;

		public ThreadedCommentsDispatchConfiguration(Container container)
		{
			this._container = container;
		}

		public List<IRoute<MarkupReader.Entity>> Routes()
		{
			return this._handlers ?? (_handlers = new List<IRoute<MarkupReader.Entity>>()
			{
				_container.Resolve<ThreadedCommentRoute>(),
				_container.Resolve<ThreadedCommentNamespacesRoute>(),
				_container.Resolve<StoreThreadedCommentTextRoute>(),
				_container.Resolve<StoreThreadedCommentTextDispatchRoute>()
			});
		}
	}
}
