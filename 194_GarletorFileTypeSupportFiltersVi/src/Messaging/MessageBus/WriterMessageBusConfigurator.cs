/*
 * Resolves each writer consumer from the Autofac container and registers it on the bus in the
 * order listed. Every Configure call resolves and registers all fourteen again.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer;

namespace Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus
{
    /// <summary>
    /// Connects the writer's consumers, resolved from the Autofac container, to a bus: those of the paragraph units
    /// found (each takes the units of its kind) and those of the translated content of shape text.
    /// </summary>
    internal class WriterMessageBusConfigurator
    {
        /// <summary>
        /// Only the container is kept; the consumers are resolved at each Configure call, with
        /// lifetimes set by their registrations in the container.
        /// </summary>
        private readonly IComponentContext _componentContext;

        public WriterMessageBusConfigurator(IComponentContext componentContext) => _componentContext = componentContext;

        public void Configure(IMessageBus messageBus)
        {
            // The nine paragraph unit consumers are registered first, ahead of the five consumers
            // of translated shape text content starting with PlainTextConsumer. Where both kinds
            // handle one message type, the paragraph unit consumers are called first.
            messageBus.RegisterConsumer(_componentContext.Resolve<ShapeTextParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<PageNameParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<MasterNameParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<DocumentPropertiesParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<HeaderAndFooterParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<HyperlinkParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<AlternativeTextParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<ScreenTipParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<CommentParagraphUnitConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<PlainTextConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<CpOtherMarkerConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<FieldPlaceholderConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<SymbolPlaceholderConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<TabPropertiesPlaceholderConsumer>());
        }
    }
}
