/*
 * Registers the extLst and ext routes and their dispatch configurations in the container. Each
 * configuration gets the container itself and resolves its routes only when first asked. This lets
 * a route and the configuration that lists it depend on each other without a construction cycle.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Extensions
{
	internal static class ExtensionsRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c => new ExtensionListDispatchConfiguration(c));
			container.Register(c => new ExtensionListDispatchRoute(
				c.Resolve<Core.Context.DispatchContext>(),
				c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
				c.Resolve<ExtensionListDispatchConfiguration>()));

			container.Register(c => new ExtensionDispatchConfiguration(c));
			container.Register(c => new ExtensionDispatchRoute(
				c.Resolve<Core.Context.DispatchContext>(),
				c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
				c.Resolve<ExtensionDispatchConfiguration>()));
		}
	}
}
