/*
 * Registers the top-level routes for a handout master part's dispatcher: ScopeContextRoute,
 * HandoutMasterDispatchRoute for the handoutMaster element, and the general DispatchRoute.
 * HandoutMasterParser is constructed with this configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
	internal class HandoutMasterDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public HandoutMasterDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute(_container.Resolve<HandoutMasterDispatchRoute>());
			dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
		}
	}
}
