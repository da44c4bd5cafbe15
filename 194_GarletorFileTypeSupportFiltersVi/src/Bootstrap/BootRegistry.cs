using Autofac;
using Garletor.FileTypeSupport.Filters.Visio.Bootstrap.RegistrationModules;

namespace Garletor.FileTypeSupport.Filters.Visio.Bootstrap
{
    /// <summary>
    /// Builds the Autofac container for the filter; each module registers the common, parser or writer components.
    /// Each sniffer, parser and writer gets a container of its own, so their single instances are theirs alone.
    /// </summary>
    internal static class BootRegistry
    {
        public static IContainer Configure()
        {
            var containerBuilder = new ContainerBuilder();
            containerBuilder.RegisterModule(new DiagramRegistrationModule());
            containerBuilder.RegisterModule(new ParserRegistrationModule());
            containerBuilder.RegisterModule(new WriterRegistrationModule());
            return containerBuilder.Build();
        }
    }
}
