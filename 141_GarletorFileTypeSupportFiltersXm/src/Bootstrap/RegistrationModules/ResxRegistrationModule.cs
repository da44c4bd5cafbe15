/*
 * Registers the RESX sniffer, parser and writer types with Autofac so that the component builder
 * can resolve them.
 */
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx.Bootstrap.RegistrationModules
{
  internal class ResxRegistrationModule : Module
  {
      protected override void Load(ContainerBuilder builder)
      {
          base.Load(builder);

          builder.RegisterType<ResxFileSniffer>();
		  builder.RegisterType<ResxParser>();
		  builder.RegisterType<ResxWriter>();
     }
  }
}
