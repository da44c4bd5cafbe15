/*
 * Builds and caches the route list used inside a comment's text element: StoreCommentTextRoute,
 * StoreCommentTextEntityRoute and StoreCommentTextDispatchRoute, each resolved from the container
 * on the first Routes call.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class StoreCommentTextDispatchConfiguration : IDispatchRoutesConfiguration
	{
		#region Fields (2)

		private readonly Container _container;
		/// <summary>
		/// Null until Routes first runs, then holds the cached list.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		#endregion Fields

		#region Constructors (1)

		public StoreCommentTextDispatchConfiguration(Container container)
		{
			_container = container;
		}

		#endregion Constructors

		#region Methods (1)

		// Public Methods (1)

		public List<IRoute<Entity>> Routes()
		{
			// StoreCommentTextDispatchRoute is in its own list, so a text element met while these
			// routes are active can be matched by it again.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			                                 {
			                                 	_container.Resolve<StoreCommentTextRoute>(),
			                                 	_container.Resolve<StoreCommentTextEntityRoute>(),
			                                 	_container.Resolve<StoreCommentTextDispatchRoute>()});
		}

		#endregion Methods
	}
}
