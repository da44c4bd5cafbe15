/*
 * Registers the writer side of the filter with Autofac: the writer, the configurator of its
 * message bus, its shared context, the consumers of paragraph units and of the items inside them,
 * and the services that write a unit back into the drawing. WriterContext and CommentsProcessor
 * are single instances, so every consumer and service resolved from one container shares them.
 * Each other type here gets a new instance each time it is resolved, which is the Autofac default.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments;
using Garletor.FileTypeSupport.Filters.Visio.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Bootstrap.RegistrationModules
{
    /// <summary>
    /// The writer, its context (one per container), its consumers and the services that put a translated paragraph
    /// unit back into the drawing.
    /// </summary>
    internal class WriterRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Only the writer is registered under an interface; every other type here is resolved
            // by its own type.
            builder.RegisterType<VisioWriter>().As<IBilingualWriter>();
            builder.RegisterType<WriterMessageBusConfigurator>();
            // Holds the state of one write. For example, the shape-text consumer stores its hard
            // line break counts here, and the services that run after it read them.
            builder.RegisterType<WriterContext>().SingleInstance();
            builder.RegisterType<CommentsProcessor>().SingleInstance();

            // These consumers take whole paragraph units. Each one's CanConsume decides whether a
            // unit is its own; the shape-text consumer, for instance, checks for its metadata key.
            builder.RegisterType<ShapeTextParagraphUnitConsumer>();
            builder.RegisterType<PageNameParagraphUnitConsumer>();
            builder.RegisterType<MasterNameParagraphUnitConsumer>();
            builder.RegisterType<DocumentPropertiesParagraphUnitConsumer>();
            builder.RegisterType<HeaderAndFooterParagraphUnitConsumer>();
            builder.RegisterType<HyperlinkParagraphUnitConsumer>();
            builder.RegisterType<AlternativeTextParagraphUnitConsumer>();
            builder.RegisterType<ScreenTipParagraphUnitConsumer>();
            builder.RegisterType<CommentParagraphUnitConsumer>();
            // These consumers take the items inside a paragraph: plain text, other markers, and
            // field, symbol and tp placeholders.
            builder.RegisterType<PlainTextConsumer>();
            builder.RegisterType<CpOtherMarkerConsumer>();
            builder.RegisterType<FieldPlaceholderConsumer>();
            builder.RegisterType<SymbolPlaceholderConsumer>();
            builder.RegisterType<TabPropertiesPlaceholderConsumer>();

            builder.RegisterType<WriterService>();
            builder.RegisterType<ShapeWriterService>();
            builder.RegisterType<FormattingPropertiesWriterService>();
            builder.RegisterType<SoftAndHardLineBreakWriterService>();
            builder.RegisterType<ParagraphUnitTextExtractor>();
            builder.RegisterType<ActiveContentParagraphService>();
            builder.RegisterType<CommonTextExtractorVisitor>();
            builder.RegisterType<MarkupDataEventsPublisher>();
        }
    }
}
