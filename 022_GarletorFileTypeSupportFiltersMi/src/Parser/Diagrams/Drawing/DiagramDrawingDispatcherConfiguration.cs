/*
 * Registers three entry routes for a diagram drawing part on a dispatcher: the scope context
 * route, the drawing dispatch route and the general dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramDrawingDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public DiagramDrawingDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// DiagramDrawingParser supplies this configuration to DispatchingParserService.
		/// </summary>
		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DiagramDrawingDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
		}
	}
}
