/*
 * Lists the routes used inside a chart series: a nested ser, a dLbl data label, and the series tx,
 * whose own configuration stores legend text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class SeriesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public SeriesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list is resolved lazily and cached, so each call returns the same list. The
			// deferral also means building this configuration does not build SeriesDispatchRoute,
			// which itself takes this configuration.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<SeriesDispatchRoute>(),
				_container.Resolve<DataLabelDispatchRoute>(),
				_container.Resolve<SeriesTextDispatchRoute>()
			});
		}
	}
}
