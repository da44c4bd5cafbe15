/*
 * Registers the routes that process a diagram point's body. These handle the point text,
 * paragraphs and their dispatch, text list styles and scope context. The general dispatch route is
 * registered after all of them.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Routes.Common;
	using Core.Routes.DrawingML;
	using Drawings;

	internal class DiagramPointBodyDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public DiagramPointBodyDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// process text body (diagram point text)
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DiagramTextRoute>());

			// process paragraph body
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingParagraphRoute>());
			// The paragraph route is registered directly before its dispatch route, the same
			// pairing the point configurations use for dgm:pt.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingParagraphDispatchRoute>());

			dispatcher.RegisterRoute<Entity>(_container.Resolve<TextListStylesDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());

			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>()); // this must be last
		}
	}
}
