using Autofac;
using Autofac.Core;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook.Bootstrap.RegistrationModules
{
    /// <summary>
    /// Custom registration module for the DocBook filter services.
    /// </summary>
    internal class DocBookRegistrationModule : Module
    {
        /// <summary>
        /// Registers DocBook filter components into the given service container.
        /// </summary>
        /// <param name="builder">The service container builder.</param>
        protected override void Load(ContainerBuilder builder)
        {
            // Registers types only under their concrete class, so the builder must resolve them by
            // that type.
            base.Load(builder);

            builder.RegisterType<DocBookFileSniffer>();
            builder.RegisterType<DocBookParser>();
            builder.RegisterType<DocBookWriter>();
        }
    }
}
