/*
 * Builds the dependency-injection container by registering the image, parser and writer Autofac
 * modules on one builder and building it.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Photoshop.Bootstrap.RegistrationModules;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Bootstrap
{
    internal static class BootRegistry
    {
        public static IContainer Configure()
        {
            var containerBuilder = new ContainerBuilder();
            containerBuilder.RegisterModule(new ImageRegistrationModule());
            containerBuilder.RegisterModule(new ParserRegistrationModule());
            containerBuilder.RegisterModule(new WriterRegistrationModule());
            // Build runs once here, so registrations made afterwards would not reach the returned
            // container.
            return containerBuilder.Build();
        }
    }
}
