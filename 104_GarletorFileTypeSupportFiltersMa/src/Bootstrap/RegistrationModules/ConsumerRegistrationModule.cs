/*
 * Registers each concrete type in this assembly whose name ends in "Consumer" (ordinal,
 * case-sensitive) as itself, with Autofac's default lifetime of a new instance per resolve.
 */
using System;
using System.Reflection;
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Markdown.Bootstrap.RegistrationModules
{
    internal class ConsumerRegistrationModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            var thisAssembly = Assembly.GetExecutingAssembly();
            builder.RegisterAssemblyTypes(thisAssembly)
                .Where(t => t.Name.EndsWith("Consumer", StringComparison.Ordinal));
        }
    }
}
