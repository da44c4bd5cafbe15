/*
 * Registers the routes for a diagram drawing file. Drawing content goes to the drawing dispatch
 * route, and the general dispatch route is registered after it, as the last route.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;

	internal class DiagramDrawingFileDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public DiagramDrawingFileDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>()); // this must be last
		}
	}
}
