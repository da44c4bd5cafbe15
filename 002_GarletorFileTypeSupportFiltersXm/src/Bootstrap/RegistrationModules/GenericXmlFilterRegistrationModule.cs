/*
 * Registers GenericXmlFileSniffer with Autofac under its own concrete type, so consumers resolve
 * it by class rather than interface.
 */
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Xml.Bootstrap.RegistrationModules
{
    internal class GenericXmlFilterRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<GenericXmlFileSniffer>();
        }
    }
}
