/*
 * Registers four parser routes on the dispatcher passed to Configure: scope context, entity batch,
 * chart space and Word dispatch. Each route is resolved from the container at call time, so the
 * container must already be able to build all four.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
	using Core.Infrastructure;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes.Common;
	using Routes.Parser;
	using Routes.Parser.DrawingML;

	internal class ChartDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public ChartDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute(_container.Resolve<EntityBatchRoute>());
			dispatcher.RegisterRoute(_container.Resolve<ChartSpaceDispatchRoute>());
			dispatcher.RegisterRoute(_container.Resolve<WordDispatchRoute>());
		}
	}
}
