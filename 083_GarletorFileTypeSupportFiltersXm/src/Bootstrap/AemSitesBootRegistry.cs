/*
 * Builds the shared XML container with the AemSites registrations added through the BootRegistry
 * hook.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Bootstrap.RegistrationModules;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Bootstrap
{
    internal static class AemSitesBootRegistry
    {
        public static IContainer Configure()
        {
            // A static assignment: it replaces any hook set earlier and stays set for later
            // BootRegistry.Configure calls.
            BootRegistry.RegisterAdditionalModules = (ContainerBuilder builder) =>
            {
                builder.RegisterModule(new AemSitesRegistrationModule());
            };

            return BootRegistry.Configure();
        }
    }
}
