/*
 * Registers the entry routes for parsing diagram text bodies on a dispatcher: the scope context
 * route, TextBodyDispatchRoute and the general dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class TextBodyDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public TextBodyDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// Each Configure call resolves the routes from the container again, so each dispatcher
			// gets whatever instances the container returns.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TextBodyDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
		}
	}
}
