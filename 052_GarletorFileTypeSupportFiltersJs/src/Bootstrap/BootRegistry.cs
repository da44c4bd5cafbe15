/*
 * Builds the Autofac dependency container for the JSON filter by registering one JsonModule and
 * building it with default options.
 */
using Autofac;
using Autofac.Builder;

namespace Garletor.FileTypeSupport.Filters.Json.Bootstrap
{
    internal static class BootRegistry
    {
        public static IContainer Configure()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new JsonModule());

            return builder.Build(ContainerBuildOptions.None);
        }
    }
}
