/*
 * Registers the top-level routes for a drawing part with the dispatcher in this order:
 * ScopeContextRoute, then DrawingDispatchRoute for the drawing root, then the core DispatchRoute.
 * Each route is resolved from the container when Configure runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public DrawingDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<Core.Routes.DispatchRoute>());
		}
	}
}
