/*
 * Supplies the ordered handlers for inserted run content inside a table of contents: first the
 * entity is marked handled, then it goes to the inserted-run dispatch route, then to the
 * inserted-run content route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
	internal class InsertedRunContentInsideTableOfContentDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private System.Collections.Generic.List<System.Action<Infrastructure.MarkupReader.Entity>> _routes;

		public InsertedRunContentInsideTableOfContentDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public System.Collections.Generic.List<System.Action<Infrastructure.MarkupReader.Entity>> Routes()
		{
			// Built on the first call and cached, so every later call returns the same list
			// holding the same resolved handlers.
			if (_routes == null)
				_routes = new System.Collections.Generic.List<System.Action<Infrastructure.MarkupReader.Entity>>
				{
					_container.Resolve<SetEntityHandledRoute>().Handle,
					_container.Resolve<InsertedRunContentDispatchRoute>().Handle,
					_container.Resolve<InsertedRunContentRoute>().Handle
				};
			return _routes;
		}
	}
}
