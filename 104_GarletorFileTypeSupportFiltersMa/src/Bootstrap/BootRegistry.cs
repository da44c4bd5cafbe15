/*
 * Builds the application's Autofac container by loading five registration modules in a fixed order
 * and returning the built container.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Markdown.Bootstrap.RegistrationModules;

namespace Garletor.FileTypeSupport.Filters.Markdown.Bootstrap
{
    internal static class BootRegistry
    {
        public static IContainer Configure()
        {
            var builder = new ContainerBuilder();

            // Module order matters where registrations overlap, because Autofac's default for a
            // service is the registration made last.
            builder.RegisterModule(new FrameworkRegistrationModule());
            builder.RegisterModule(new MainRegistrationModule());
            builder.RegisterModule(new ContextRegistrationModule());
            builder.RegisterModule(new ConsumerRegistrationModule());
            builder.RegisterModule(new ServiceRegistrationModule());

            return builder.Build();
        }
    }
}
