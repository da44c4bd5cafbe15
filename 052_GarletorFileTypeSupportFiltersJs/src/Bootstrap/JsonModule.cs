using Autofac;
using Garletor.FileTypeSupport.Filters.Json.Context;
using Garletor.FileTypeSupport.Filters.Json.Infrastructure;
using Garletor.FileTypeSupport.Filters.Json.Parser;
using Garletor.FileTypeSupport.Filters.Json.Services;
using Garletor.FileTypeSupport.Filters.Json.Sniffer;
using Garletor.FileTypeSupport.Filters.Json.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Bootstrap
{
    /// <summary>
    /// The filter's services. The contexts, the framework container and the progress notifier are
    /// one instance for each container, so every service of one parser or writer shares them; the
    /// item factory is the one the framework container hands out when it is asked for.
    /// </summary>
    internal class JsonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<FileService>().As<IFileService>().SingleInstance();
            builder.RegisterType<DetectEncodingService>().As<IDetectEncodingService>();
            builder.RegisterType<EncodingHelper>().AsSelf();
            builder.RegisterType<JsonValidator>().As<IJsonValidator>();
            builder.RegisterType<JsonSniffer>().AsSelf();

            builder.RegisterType<FrameworkContainer>().As<IFrameworkContainer>().SingleInstance();
            builder.Register(c => c.Resolve<IFrameworkContainer>().ItemFactory()).As<IDocumentItemFactory>().ExternallyOwned();
            builder.RegisterType<GarletorFrameworkService>().As<IGarletorFrameworkService>();
            builder.RegisterType<AbstractMarkupDataExtractorService>().As<IAbstractMarkupDataExtractorService>();
            builder.RegisterType<ProgressNotifier>().AsSelf().SingleInstance();

            builder.RegisterType<JsonParserContext>().AsSelf().SingleInstance();
            builder.RegisterType<ParagraphUnitTokenConsumer>().As<IJsonTokenConsumer>();
            builder.RegisterType<JsonTokenProducer>().AsSelf();

            builder.RegisterType<JsonWriterContext>().AsSelf().SingleInstance();
            builder.RegisterType<JsonTokenUpdater>().AsSelf();
            builder.RegisterType<ParagraphUnitVisitor>().As<IParagraphUnitVisitor>();
            builder.RegisterType<ValueParagraphUnitConsumer>().As<IParagraphUnitConsumer>();
            builder.RegisterType<SubContentValueConsumer>().As<ISubContentValueConsumer>();
            builder.RegisterType<JsonWriterPublisher>().As<IJsonWriterPublisher>();
        }
    }
}
