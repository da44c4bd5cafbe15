/*
 * Registers the Visio parser's components with an Autofac container: the parser itself, exposed as
 * IBilingualParser, the message bus configurator, the diagram traverser, the message consumers and
 * the services. The context classes and the three field services are single instances, so every
 * component resolved from the same container shares one copy of their state. Every other
 * registration uses Autofac's default lifetime, which creates a new instance for each resolve.
 * Consumers and services receive the shared contexts through their constructors.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Visio.Consumers;
using Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser.FormatTxtPublishers;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser.FieldFormat;
using Garletor.FileTypeSupport.Filters.Visio.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Bootstrap.RegistrationModules
{
    internal class ParserRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            RegisterContexts(builder);
            // Registered only under IBilingualParser, so this registration does not let
            // VisioParser be resolved by its concrete type.
            builder.RegisterType<VisioParser>().As<IBilingualParser>();
            builder.RegisterType<ParserMessageBusConfigurator>();
            builder.RegisterType<DiagramTraverser>();
            RegisterConsumers(builder);
            RegisterServices(builder);
        }

        /// <summary>
        /// These must resolve to one shared object because several components read and write them
        /// during a parse. For example, the publisher consumers all read CurrentShape from
        /// VisioParserContext, which only works if they see the same instance.
        /// </summary>
        private static void RegisterContexts(ContainerBuilder builder)
        {
            builder.RegisterType<ParagraphUnitBuilderContext>().SingleInstance();
            builder.RegisterType<VisioParserContext>().SingleInstance();
            builder.RegisterType<ShapeTextContext>().SingleInstance();
            builder.RegisterType<ContextInfoContext>().SingleInstance();
            builder.RegisterType<CommentsParserContext>().SingleInstance();
            // The field services are also shared singletons even though they are registered with
            // the contexts. Moving them to RegisterServices without SingleInstance would give each
            // dependent its own copy.
            builder.RegisterType<FieldStringService>().SingleInstance();
            builder.RegisterType<FieldNumberService>().SingleInstance();
            builder.RegisterType<FieldDatetimeService>().SingleInstance();
        }

        /// <summary>
        /// Each consumer gets a new instance per resolve, so any state needed across messages has
        /// to live in the single-instance contexts.
        /// </summary>
        private static void RegisterConsumers(ContainerBuilder builder)
        {
            builder.RegisterType<DiagramConsumer>();
            builder.RegisterType<ShapeTextConsumer>();
            builder.RegisterType<PlainTextConsumer>();
            builder.RegisterType<TextTraversedConsumer>();
            builder.RegisterType<ShapeConsumer>();
            builder.RegisterType<ShapeTraversedConsumer>();
            builder.RegisterType<CharacterPropertiesConsumer>();
            builder.RegisterType<ParagraphPropertiesConsumer>();
            builder.RegisterType<FieldConsumer>();
            builder.RegisterType<ShapeCollectionConsumer>();
            builder.RegisterType<HyperlinkCollectionConsumer>();
            builder.RegisterType<UserCollectionConsumer>();
            builder.RegisterType<HeaderAndFooterConsumer>();
            builder.RegisterType<MiscConsumer>();
            builder.RegisterType<MasterConsumer>();
            builder.RegisterType<PageConsumer>();
            builder.RegisterType<MasterTraversedConsumer>();
            builder.RegisterType<PageTraversedConsumer>();
            builder.RegisterType<AnnotationCollectionConsumer>();
            builder.RegisterType<SymbolFontConsumer>();
            builder.RegisterType<DocumentPropertiesConsumer>();
            builder.RegisterType<TabPropertiesCollectionConsumer>();
            //format string publisher
            builder.RegisterType<CharacterPropertiesPublisherConsumer>();
            builder.RegisterType<ParagraphPropertiesPublisherConsumer>();
            builder.RegisterType<TabsPropertiesPublisherConsumer>();
            builder.RegisterType<TextPublisherConsumer>();
            builder.RegisterType<FieldsPublisherConsumer>();
        }

        private static void RegisterServices(ContainerBuilder builder)
        {
            builder.RegisterType<ParagraphUnitOutputService>();
            builder.RegisterType<GarletorFrameworkService>();
            builder.RegisterType<FormattingService>();
            builder.RegisterType<FormattingPropertiesParserService>();
            builder.RegisterType<CustomContextDataFactory>();
            builder.RegisterType<ContextInfoService>();
            builder.RegisterType<CommentsParserProcessor>();
            builder.RegisterType<DocumentPropertyContextInfoService>();
            builder.RegisterType<SoftAndHardLineBreakService>();
            // The tab publisher consumer uses this service to find tab properties inherited
            // through a text style.
            builder.RegisterType<TextStyleInheritedFormattingService>();
            builder.RegisterType<ShapeTextStyleInheritedFormattingService>();
            builder.RegisterType<MasterTextStyleInheritedFormattingService>();
            builder.RegisterType<MasterShapeInheritedFormattingService>();
            builder.RegisterType<HeaderAndFooterFormattingService>();
            builder.RegisterType<UsedMasterService>();
            builder.RegisterType<FieldFormatService>();
            builder.RegisterType<CharacterPropertiesDiffingService>();
            builder.RegisterType<ParagraphUnitPreparationService>();
        }
    }
}
