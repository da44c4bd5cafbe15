/*
 * Supplies the routes used inside a drawing root: DrawingAnchorRoute comes before
 * DrawingAnchorDispatchRoute, and both match anchor elements. The list is resolved from the
 * container on the first Routes call, and that same instance is returned on every later call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public DrawingDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			return _handlers ??= new List<IRoute<Entity>>
			{
				_container.Resolve<DrawingAnchorRoute>(),
				_container.Resolve<DrawingAnchorDispatchRoute>()
			};
		}
	}
}
