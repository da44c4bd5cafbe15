/*
 * Registers the Photoshop parser's types with an Autofac container builder, so the parser, its
 * consumers and its services get their collaborators by constructor injection. The two contexts
 * are registered as single instances, and that sharing is how state set while walking the layers
 * reaches each consumer. Every other type here is built fresh each time it is resolved, which is
 * Autofac's default.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Photoshop.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.Photoshop.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Bootstrap.RegistrationModules
{
    /// <summary>
    /// The parser, its contexts (one each per container), its consumers and the services that build the paragraph
    /// units of the text layers.
    /// </summary>
    internal class ParserRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Exposed only as IBilingualParser: As replaces the default registration under its own
            // type, so resolving PhotoshopParser directly would fail.
            builder.RegisterType<PhotoshopParser>().As<IBilingualParser>();
            builder.RegisterType<ParserMessageBusConfigurator>();

            // One instance for the container, so each consumer reads the same current layer index,
            // group visibility and settings.
            builder.RegisterType<ParserContext>().SingleInstance();
            builder.RegisterType<ContextInfoContext>().SingleInstance();

            builder.RegisterType<TextLayerConsumer>();
            builder.RegisterType<LayerGroupConsumer>();
            builder.RegisterType<LayerGroupEndConsumer>();
            builder.RegisterType<SectionDividerLayerConsumer>();

            builder.RegisterType<GarletorFrameworkService>();
            builder.RegisterType<FontToFormattingGroupMapper>();
            builder.RegisterType<TagPairContentDisplayFormatterService>();
            builder.RegisterType<CfTagPairBuilder>();
            builder.RegisterType<CfTagPairMerger>();
        }
    }
}
