/*
 * Registers the native file sniffer as INativeFileSniffer, and a single InMemoryMessageBus as
 * IMessageBus, so every component resolved from one container receives the same bus instance.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Module = Autofac.Module;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.RegistrationModules
{
    internal class XliffRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Sniffer.Sniffer>().As<INativeFileSniffer>();
            builder.RegisterType<InMemoryMessageBus>().As<IMessageBus>().SingleInstance();
        }
    }
}
