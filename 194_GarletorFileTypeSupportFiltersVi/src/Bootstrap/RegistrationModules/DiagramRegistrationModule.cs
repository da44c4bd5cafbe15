using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Bootstrap.RegistrationModules
{
    /// <summary>
    /// What the parser and the writer share: the sniffer, the message bus, the framework's services (through the
    /// framework container, which the parser and the writer fill) and the service both read rows of properties with
    /// (its own services are the parser's).
    /// </summary>
    internal class DiagramRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<VisioSniffer>().As<INativeFileSniffer>();
            // One bus per container, so every component that resolves IMessageBus publishes to and listens on the
            // same instance.
            builder.RegisterType<InMemoryMessageBus>().As<IMessageBus>().SingleInstance();
            builder.RegisterType<FrameworkContainer>().As<IFrameworkContainer>().SingleInstance();
            builder.Register(c => c.Resolve<IFrameworkContainer>().Output).As<Func<IBilingualContentHandler>>();
            builder.Register(c => c.Resolve<IFrameworkContainer>().MessageReporter).As<Func<IBilingualContentMessageReporter>>();
            builder.Register(c => c.Resolve<IFrameworkContainer>().ItemFactory).As<Func<IDocumentItemFactory>>();
            builder.Register(c => c.Resolve<IFrameworkContainer>().FileProperties).As<Func<IFileProperties>>();
            builder.Register(c => c.Resolve<IFrameworkContainer>().PropertiesFactory).As<Func<IPropertiesFactory>>();
            builder.Register(c => c.Resolve<IFrameworkContainer>().ProgressReporter).As<Parser.IProgressReporter>();
            // The writer's output properties are set after its services are made, so they are read on each use.
            builder.Register<Func<INativeOutputFileProperties>>(c =>
            {
                var frameworkContainer = c.Resolve<IFrameworkContainer>();
                return () => frameworkContainer.OutputFileProperties;
            });

            builder.RegisterType<FormattingPropertiesService>();
        }
    }
}
