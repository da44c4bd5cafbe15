/*
 * Prepares the shared bus for writing. Configure clears it, then attaches the paragraph-unit
 * consumers and then the markup consumers, each resolved from the Autofac container. Because Reset
 * removes every consumer, this replaces whatever a parser configuration left on the same bus.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Messaging.Configuration
{
	/// <summary>
	/// Registers the writer's consumers, resolved from the container, on the bus. The bus is emptied first.
	/// Consumers of one message type get it in the order they are registered here.
	/// </summary>
	internal class WriterMessageBusConfigurator
	{
		private readonly IComponentContext _componentContext;
		private readonly IMessageBus _messageBus;

		public WriterMessageBusConfigurator(IComponentContext componentContext, IMessageBus messageBus)
		{
			_componentContext = componentContext;
			_messageBus = messageBus;
		}

		public void Configure()
		{
			// MarkdownWriter calls Configure from SetFileProperties, so the bus is rebuilt for
			// every file that is written.
			_messageBus.Reset();

			// Paragraph units
			_messageBus.RegisterConsumer(_componentContext.Resolve<AdmonitionConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LinkReferenceParagraphUnitConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<ParagraphUnitConsumer>());

			// Markup
			_messageBus.RegisterConsumer(_componentContext.Resolve<TextConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<TagPairConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<AutoLinkPlaceholderConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<EmojiPlaceholderConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<HyphenPlaceholderConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<ImagePlaceholderConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LineBreakPlaceholderConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<LinkReferencePlaceholderConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<PreserveInlinePlaceholderConsumer>());
			_messageBus.RegisterConsumer(_componentContext.Resolve<QuickTagPlaceholderConsumer>());
		}
	}
}
