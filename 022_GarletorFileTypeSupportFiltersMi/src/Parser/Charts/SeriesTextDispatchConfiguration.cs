/*
 * Lists the routes for a series tx element. They are ScopeContextRoute, a nested tx dispatch, and
 * SeriesTextValueRoute, which stores text lying under v within tx as legend text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class SeriesTextDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public SeriesTextDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list is cached after the first call. SeriesTextValueRoute checks for text or
			// whitespace entities, while the tx dispatch route checks for the tx name.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<ScopeContextRoute>(),
				_container.Resolve<SeriesTextDispatchRoute>(),
				_container.Resolve<SeriesTextValueRoute>()
			});
		}
	}
}
