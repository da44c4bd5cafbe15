/*
 * Sets up a dispatcher for default-text-style parsing by registering three routes, each resolved
 * from the container when Configure runs: the scope-context route, the defaultTextStyle dispatch
 * route and a general DispatchRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
	internal class DefaultTextStylesDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public DefaultTextStylesDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// Every call registers the three routes again on the given dispatcher. The class keeps no
		/// state except the container.
		/// </summary>
		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DefaultTextStylesDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
		}
	}
}
