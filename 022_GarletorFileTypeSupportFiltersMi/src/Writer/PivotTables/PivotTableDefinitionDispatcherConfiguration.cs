/*
 * Registers the routes for pivot table definition entities, resolving each one from the container.
 * PivotTableFallbackWriterRoute comes last because it accepts every entity and relies on the
 * IsEntityHandled flag that earlier routes such as PivotFieldRoute set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotTableDefinitionDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public PivotTableDefinitionDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ExtensionDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<PivotFieldRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
			// Keep this registration last so that entities are written only after the other routes
			// have had a chance to mark them handled.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<PivotTableFallbackWriterRoute>());
		}
	}
}
