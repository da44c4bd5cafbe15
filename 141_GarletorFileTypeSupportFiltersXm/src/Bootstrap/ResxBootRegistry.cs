/*
 * Builds the shared XML container with the RESX registration module added to it.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.Resx.Bootstrap.RegistrationModules;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx.Bootstrap
{
  internal static class ResxBootRegistry
  {
      public static IContainer Configure()
      {
          // The delegate goes into a static property of BootRegistry and replaces any earlier one,
          // so it is set before Configure runs.
          BootRegistry.RegisterAdditionalModules = delegate(ContainerBuilder builder)
          {
              builder.RegisterModule(new ResxRegistrationModule());
          };

          return BootRegistry.Configure();
      }
  }
}
