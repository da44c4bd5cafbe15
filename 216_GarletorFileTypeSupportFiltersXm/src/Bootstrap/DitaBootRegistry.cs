using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Bootstrap.RegistrationModules;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.Bootstrap
{
    internal static class DitaBootRegistry
    {
        /// <summary>
        /// A new container of the XML filter's services with the DITA components added.
        /// </summary>
        public static IContainer Configure()
        {
            BootRegistry.RegisterAdditionalModules = builder => builder.RegisterModule(new DitaRegistrationModule());
            return BootRegistry.Configure();
        }
    }
}
