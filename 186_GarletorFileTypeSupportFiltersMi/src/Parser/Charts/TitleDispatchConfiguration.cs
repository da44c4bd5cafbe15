/*
 * Lists the routes used inside a title element: TitleDispatchRoute for a further title,
 * StoreTitleTextDispatchRoute for tx, and StoreTitleTextRoute, which also matches tx.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class TitleDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Built on the first Routes call and reused. TitleDispatchRoute takes this configuration
		/// in its constructor, so it is resolved here rather than while this object is built.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		public TitleDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<TitleDispatchRoute>(),
				_container.Resolve<StoreTitleTextDispatchRoute>(),
				_container.Resolve<StoreTitleTextRoute>()
			});
		}
	}
}
