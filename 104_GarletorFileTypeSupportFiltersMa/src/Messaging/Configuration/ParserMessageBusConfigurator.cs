/*
 * Wires the Markdown parser's handling of parsed elements onto the message bus. Configure clears
 * the bus and then resolves each block and inline consumer from the Autofac container and attaches
 * it. Elements published afterwards reach the consumers registered for their message type. The
 * configurator keeps no state beyond the container and the bus. Because Reset removes every
 * consumer, running the writer's configurator on the same bus instance would drop these
 * registrations again.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.Markdown.Messaging.Configuration
{
	/// <summary>
	/// Registers the parser's consumers, resolved from the container, on the bus. The bus is emptied first, so
	/// configuring again does not register a consumer twice.
	/// </summary>
	internal class ParserMessageBusConfigurator
	{
		/// <summary>
		/// Each consumer is resolved through this context, so the registration in the container
		/// decides whether it is a new instance or a shared one.
		/// </summary>
		private readonly IComponentContext _componentContext;
		/// <summary>
		/// Registrations made on this bus stay until the next Reset, whoever calls it.
		/// </summary>
		private readonly IMessageBus _messageBus;

		public ParserMessageBusConfigurator(IComponentContext componentContext, IMessageBus messageBus)
		{
			_componentContext = componentContext;
			_messageBus = messageBus;
		}

		/// <summary>
		/// Registrations happen only here, so Configure has to run before the parser publishes
		/// anything.
		/// </summary>
		public void Configure()
		{
			_messageBus.Reset();

			// Blocks
			_messageBus.RegisterConsumer(_componentContext.Resolve<MarkdownDocumentConsumer>());
			// Autofac's Resolve throws when a type has no registration, so adding a consumer here
			// also needs a matching container registration.
			_messageBus.RegisterConsumer(_componentContext.Resolve<ContainerBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<HeadingBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<ParagraphBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<QuoteBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<ListBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<ListItemBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<CodeBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<HtmlBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<AdmonitionBlockConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LinkReferenceDefinitionGroupConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LinkReferenceDefinitionConsumer>());

			// Inlines
			_messageBus.RegisterConsumer(_componentContext.Resolve<ContainerInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LiteralInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<EmphasisInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<InsertedEmphasisInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<MarkedEmphasisInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<StrikeThroughEmphasisInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<SubScriptEmphasisInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<SuperScriptEmphasisInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<HardLineBreakInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<SoftLineBreakInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<HtmlEntityConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LinkInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LinkInlineWithReferenceConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<ImageLinkInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<AutoLinkInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LinkDelimiterInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<PipeTableDelimiterInlineConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<TaskListConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<CreatePlaceholderConsumer>());
		}
	}
}
