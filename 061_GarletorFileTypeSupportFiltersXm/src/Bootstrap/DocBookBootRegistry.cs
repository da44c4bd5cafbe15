using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Bootstrap.RegistrationModules;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook.Bootstrap
{
    /// <summary>
    /// Configures the dependency injection container for the DocBook filter.
    /// </summary>
    internal static class DocBookBootRegistry
    {
        /// <summary>
        /// Configures the dependency injection container for the DocBook filter.
        /// </summary>
        /// <returns>The maintained dependency injection container.</returns>
        public static IContainer Configure()
        {
            // The hook is a static member of the shared BootRegistry; it is set right before
            // Configure so the DocBook module is added to this container.
            BootRegistry.RegisterAdditionalModules = builder => builder.RegisterModule(new DocBookRegistrationModule());
            // The container returned holds the shared XML registrations plus the DocBook module.
            return BootRegistry.Configure();
        }
    }
}
