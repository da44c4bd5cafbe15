/*
 * Lists the routes that handle a slicer cache part, resolving each from the container each time
 * Configure runs. SlicerCacheParser passes this configuration to the dispatching parser service,
 * so these routes see every entity of the cache file.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
	internal class SlicerCacheDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public SlicerCacheDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// Generic dispatch route, registered before the two slicer-specific routes.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());

			// Creates the cache definition that the route below can then work on.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<SlicerCacheDefinitionRoute>());

			// Route from the pivot table parser, registered here so pivot table data inside a
			// slicer cache definition is handled in the same pass.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<PivotTableSlicerCacheDefinitionRoute>());
		}
	}
}
