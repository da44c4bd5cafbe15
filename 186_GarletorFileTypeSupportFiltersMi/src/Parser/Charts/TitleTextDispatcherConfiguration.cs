/*
 * Registers the four top-level routes for reading title text on a dispatcher: scope tracking,
 * TitleTextRoute and TitleTextDispatchRoute for tx, and the general DispatchRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class TitleTextDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public TitleTextDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// Registration follows the order of these calls, with TitleTextRoute registered before
			// TitleTextDispatchRoute even though both match tx.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TitleTextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TitleTextDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
		}
	}
}
