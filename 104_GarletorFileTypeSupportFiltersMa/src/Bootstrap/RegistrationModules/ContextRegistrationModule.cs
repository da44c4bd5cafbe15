/*
 * Registers each concrete type in this assembly whose name ends in "Context" (ordinal,
 * case-sensitive) as itself and as a single instance, so everything resolved from one container
 * shares it.
 */
using System;
using System.Reflection;
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Markdown.Bootstrap.RegistrationModules
{
    internal class ContextRegistrationModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            var thisAssembly = Assembly.GetExecutingAssembly();
            builder.RegisterAssemblyTypes(thisAssembly)
                .Where(t => t.Name.EndsWith("Context", StringComparison.Ordinal))
                .SingleInstance();
        }
    }
}
