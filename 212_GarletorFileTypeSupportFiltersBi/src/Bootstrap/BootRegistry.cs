/*
 * Builds the Autofac container for the filter by registering four modules in turn and building it;
 * the returned container resolves whatever those modules register.
 */
using Autofac;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Bootstrap
{
    internal static class BootRegistry
    {
        public static IContainer Configure()
        {
            var builder = new ContainerBuilder();

            builder.RegisterModule(new RoutesModule());
            builder.RegisterModule(new ServicesModule());
            builder.RegisterModule(new SharedRegistrarModule());
            builder.RegisterModule(new ExcelModule());
            
            return builder.Build();
        }
    }
}
