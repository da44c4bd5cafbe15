using Autofac;
using Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.RegistrationModules;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap
{
    internal static class BootRegistry
    {
        /// <summary>
        /// Create DI container that houses components and services used in XLIFF filter.
        /// </summary>
        public static IContainer Configure()
        {
            var builder = new ContainerBuilder();

            // Modules only add registrations; where two register the same service, the later
            // registration becomes the default, so reordering these lines can change which
            // implementation resolves.
            builder.RegisterModule(new XliffRegistrationModule());
            builder.RegisterModule(new ServicesRegistrationModule());
            builder.RegisterModule(new ParserRegistrationModule());
            builder.RegisterModule(new WriterRegistrationModule());

            return builder.Build();
        }
    }
}
