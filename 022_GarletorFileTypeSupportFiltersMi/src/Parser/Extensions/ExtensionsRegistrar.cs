/*
 * Registers factories for the extension-list and extension routes and for their route
 * configurations. Each configuration receives the container itself so it can resolve its routes
 * later. Each route factory resolves DispatchContext, ActiveDispatchRoutesService and its matching
 * configuration when it is invoked.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions
{
    internal static class ExtensionsRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new ExtensionListDispatchConfiguration(c));
            container.Register(c => new ExtensionListDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ExtensionListDispatchConfiguration>()));

            container.Register(c => new ExtensionDispatchConfiguration(c));
            container.Register(c => new ExtensionDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ExtensionDispatchConfiguration>()));
        }
    }
}
