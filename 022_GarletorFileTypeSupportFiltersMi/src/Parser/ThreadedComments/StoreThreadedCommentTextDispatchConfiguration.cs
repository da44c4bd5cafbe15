/*
 * Supplies the routes used inside a threaded comment's text element: one that stores the text
 * start tag, one that stores every entity, and one that hands a further text element back to this
 * same route set.
 */
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class StoreThreadedCommentTextDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Built on the first Routes call and reused afterwards, so each instance resolves its
		/// routes from the container only once.
		/// </summary>
		private List<IRoute<MarkupReader.Entity>> _handlers;

		public StoreThreadedCommentTextDispatchConfiguration(Container container)
		{
			this._container = container;
		}

		public List<IRoute<MarkupReader.Entity>> Routes()
		{
			return this._handlers ?? (_handlers = new List<IRoute<MarkupReader.Entity>>()
			{
				_container.Resolve<StoreThreadedCommentTextRoute>(),
				_container.Resolve<StoreThreadedCommentTextEntityRoute>(),
				_container.Resolve<StoreThreadedCommentTextDispatchRoute>()
			});
		}
	}
}
