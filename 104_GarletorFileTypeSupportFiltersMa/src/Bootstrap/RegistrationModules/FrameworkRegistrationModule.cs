/*
 * Wires framework interfaces to the objects stored on one shared FrameworkContainer. Each
 * interface registration is a delegate that resolves the container and reads its property at
 * resolve time. The matching property must therefore be assigned before any component that needs
 * that interface is resolved. The delegates return whatever object the property holds at that
 * moment.
 */
using Autofac;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Parser;

namespace Garletor.FileTypeSupport.Filters.Markdown.Bootstrap.RegistrationModules
{
    internal class FrameworkRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // framework container
            builder.RegisterType<FrameworkContainer>().SingleInstance();

            // framework objects
            builder.Register<IBilingualContentHandler>(c => c.Resolve<FrameworkContainer>().Output)
                .As<IBilingualContentHandler>();

            builder.Register<IDocumentItemFactory>(c => c.Resolve<FrameworkContainer>().ItemFactory)
                .As<IDocumentItemFactory>();

            builder.Register<IPropertiesFactory>(c => c.Resolve<FrameworkContainer>().PropertiesFactory)
                .As<IPropertiesFactory>();

            builder.Register<IProgressReporter>(c => c.Resolve<FrameworkContainer>().ProgressReporter)
                .As<IProgressReporter>();

            builder.Register<IPublishSubcontent>(c => c.Resolve<FrameworkContainer>().PublishSubcontent)
                .As<IPublishSubcontent>();

            // Reassigning a property later changes what later resolves return, but components that
            // were already built keep the object they were given.
            builder.Register<INativeOutputFileProperties>(c => c.Resolve<FrameworkContainer>().OutputFileProperties)
                .As<INativeOutputFileProperties>();
        }
    }
}
