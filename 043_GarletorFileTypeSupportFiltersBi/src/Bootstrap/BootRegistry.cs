/*
 * Creates a fresh Autofac container on every call by registering the parser, common and writer
 * modules, in that order, into a new builder and building it.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Bootstrap
{
    using Autofac;

    internal static class BootRegistry
    {
        public static IContainer Configure()
        {
            var builder = new ContainerBuilder();

            builder.RegisterModule(new FrameMakerParserModule());
            builder.RegisterModule(new FrameMakerCommonModule());
            builder.RegisterModule(new FrameMakerWriterModule());

            return builder.Build();
        }
    }
}
