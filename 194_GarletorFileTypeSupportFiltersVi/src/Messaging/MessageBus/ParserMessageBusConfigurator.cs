/*
 * Hands the bus every consumer the parser needs, each resolved from the Autofac container when
 * Configure runs; the bus then delivers to them the messages published while the drawing is
 * walked. Twenty-seven consumers are registered, grouped from the drawing down: document-level
 * ones first, then pages and masters with their Traversed consumers, then shape collections,
 * shapes and shape text. After those come the format-text publishers, and last the consumers of
 * single properties, fields, plain text and symbol fonts.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Visio.Consumers;
using Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser.FormatTxtPublishers;

namespace Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus
{
    /// <summary>
    /// Connects the parser's consumers, resolved from the Autofac container, to a bus. Consumers of the same
    /// message type are called in the order they are registered here.
    /// </summary>
    internal class ParserMessageBusConfigurator
    {
        /// <summary>
        /// The container is kept rather than the consumers, so every Configure call resolves them
        /// again. Whether that gives new instances or shared ones depends on how each type is
        /// registered in the container.
        /// </summary>
        private readonly IComponentContext _componentContext;

        public ParserMessageBusConfigurator(IComponentContext componentContext) => _componentContext = componentContext;

        /// <summary>
        /// Each call adds another set of consumers, so configuring the same bus twice makes every message be handled
        /// twice.
        /// </summary>
        public void Configure(IMessageBus messageBus)
        {
            messageBus.RegisterConsumer(_componentContext.Resolve<DiagramConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<DocumentPropertiesConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<HeaderAndFooterConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<PageConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<PageTraversedConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<MasterConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<MasterTraversedConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<UserCollectionConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<AnnotationCollectionConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<ShapeCollectionConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<ShapeConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<ShapeTraversedConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<HyperlinkCollectionConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<MiscConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<ShapeTextConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<TextTraversedConsumer>());
            // The publishers of character, paragraph and tab properties, fields and text are
            // registered ahead of the consumers that follow. So for any message type that both a
            // publisher and a later consumer handle, the publisher is called first.
            messageBus.RegisterConsumer(_componentContext.Resolve<CharacterPropertiesPublisherConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<ParagraphPropertiesPublisherConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<TabsPropertiesPublisherConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<FieldsPublisherConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<TextPublisherConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<CharacterPropertiesConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<ParagraphPropertiesConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<TabPropertiesCollectionConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<FieldConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<PlainTextConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<SymbolFontConsumer>());
        }
    }
}
