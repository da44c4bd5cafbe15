/*
 * Registers shared services: each IDispatcher resolve yields a new Dispatcher under Autofac's
 * default lifetime, while ActiveRoutesConfigurationProvider is one instance per container, shared
 * by every component that resolves it.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Bootstrap
{
    using Autofac;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

    internal class FrameMakerCommonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Dispatcher>().As<IDispatcher>();
            builder.RegisterType<ActiveRoutesConfigurationProvider>().SingleInstance();
        }
    }
}
