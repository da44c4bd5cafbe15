/*
 * Sets up a dispatcher for reading a user-shapes drawing file by registering three routes from the
 * container: the scope context route, the userShapes dispatch route and the general dispatch
 * route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal class UserShapesDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public UserShapesDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// Routes are registered in this sequence, with the userShapes route placed between the
			// scope route and the general one.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<UserShapesDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<Core.Routes.DispatchRoute>());
		}
	}
}
