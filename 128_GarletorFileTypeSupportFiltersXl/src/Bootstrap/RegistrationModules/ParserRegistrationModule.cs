/*
 * Registers the XLIFF parsing pipeline with Autofac: the parser exposed as IBilingualParser, the
 * traverser, the message-bus configurator, the state contexts and the consumer types. Contexts are
 * single instances, so the parser and every consumer resolved from the same container share one
 * object per context. The parser, the traverser, the configurator and the consumers use Autofac's
 * default lifetime instead, so each resolution creates a new instance.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.MessageBus;
using Garletor.FileTypeSupport.Filters.Xliff2.Parser;
using Module = Autofac.Module;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.RegistrationModules
{
    internal class ParserRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Parser.Parser>().As<IBilingualParser>();
            builder.RegisterType<ParserMessageBusConfigurator>();

            builder.RegisterType<XliffTraverser>().As<IXliffTraverser>();

            RegisterContexts(builder);
            RegisterConsumers(builder);
        }

        private static void RegisterContexts(ContainerBuilder builder)
        {
            RegisterContext<XliffDocumentContext, IXliffDocumentContext>(builder);
            RegisterContext<ParagraphUnitBuilderContext, IParagraphUnitBuilderContext>(builder);
            RegisterContext<ContextInfoContext, IContextInfoContext>(builder);
            RegisterContext<StructureInfoContext, IStructureInfoContext>(builder);
            RegisterContext<SelectNavigableContext, ISelectNavigableContext>(builder);
            RegisterContext<CustomIdParserContext, ICustomIdParserContext>(builder);
            RegisterContext<NotesReferencesContext, INotesReferencesContext>(builder);
            RegisterContext<ParserSettingsContext, IParserSettingsContext>(builder);
            RegisterContext<WhitespaceNormalizationContext, IWhitespaceNormalizationContext>(builder);
        }

        /// <summary>
        /// The constraint T : U makes the call compile only when the context class implements its
        /// interface. SingleInstance makes the container return the same object to every component
        /// that asks for U, so state written through a context by one component is read back from
        /// that same object by the others.
        /// </summary>
        private static void RegisterContext<T, U>(ContainerBuilder builder) where T : U
        {
            builder.RegisterType<T>().As<U>().SingleInstance();
        }

        /// <summary>
        /// Consumers are registered only under their concrete types, so they can be resolved only
        /// as themselves and not through an interface. Each resolution creates a new consumer, but
        /// the contexts it depends on remain the shared single instances registered above.
        /// </summary>
        private static void RegisterConsumers(ContainerBuilder builder)
        {
            builder.RegisterType<XliffDocumentConsumer>();
            builder.RegisterType<FileConsumer>();
            builder.RegisterType<FileTraversedConsumer>();
            builder.RegisterType<GroupConsumer>();
            builder.RegisterType<GroupTraversedConsumer>();
            builder.RegisterType<UnitConsumer>();
            builder.RegisterType<UnitTraversedConsumer>();
            builder.RegisterType<SegmentConsumer>();
            builder.RegisterType<IgnorableConsumer>();
            builder.RegisterType<PlainTextConsumer>();
            builder.RegisterType<CodePointConsumer>();
            builder.RegisterType<StandaloneCodeConsumer>();
            builder.RegisterType<SpanningCodeConsumer>();
            builder.RegisterType<SpanningCodeStartConsumer>();
            builder.RegisterType<SpanningCodeEndConsumer>();
            builder.RegisterType<MarkedSpanConsumer>();
            builder.RegisterType<MarkedSpanCommentConsumer>();
            builder.RegisterType<MarkedSpanStartConsumer>();
            builder.RegisterType<MarkedSpanEndConsumer>();
            builder.RegisterType<CDataTagConsumer>();
            builder.RegisterType<UnitNoteConsumer>();
        }
    }
}
