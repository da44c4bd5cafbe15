/*
 * Registers the sniffer, parser and writer as concrete types so AemSitesComponentBuilder can call
 * Resolve on them.
 */
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Bootstrap.RegistrationModules
{
    internal class AemSitesRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<AemSitesFileSniffer>();
            builder.RegisterType<AemSitesParser>();
            builder.RegisterType<AemSitesWriter>();
        }
    }
}
