/*
 * An Autofac module that DitaBootRegistry adds to the XML filter's container; it registers the
 * DITA sniffer, sniffer validator, parser, writer and validator as their own concrete types.
 */
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.Bootstrap.RegistrationModules
{
    internal class DitaRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<DitaFileSniffer>();
            builder.RegisterType<DitaFileSnifferValidator>();
            builder.RegisterType<DitaParser>();
            builder.RegisterType<DitaWriter>();
            builder.RegisterType<DitaValidator>();
        }
    }
}
