/*
 * Resolves each XLIFF parser consumer from the Autofac component context and registers it on the
 * given message bus, so that published parser messages reach the consumer for their type. The
 * context is stored at construction and read only when Configure runs. Configure registers a fixed
 * set of consumers and returns nothing.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.MessageBus
{
	/// <summary>
	/// Message bus configurator for the xliff2 parser components
	/// </summary>
	internal class ParserMessageBusConfigurator
	{
		/// <summary>
		/// Kept for Configure. Autofac's Resolve throws if a consumer type is not registered, so
		/// that failure appears only when Configure runs, not at construction.
		/// </summary>
		private readonly IComponentContext _componentContext;

		public ParserMessageBusConfigurator(IComponentContext componentContext)
		{
			_componentContext = componentContext;
		}

		public void Configure(IMessageBus messageBus)
		{
			// The message type T of RegisterConsumer is inferred from each resolved type, so every
			// type listed here has to derive from Consumer of some IMessage type.
			messageBus.RegisterConsumer(_componentContext.Resolve<XliffDocumentConsumer>());

			// File, group and unit each get a pair: one consumer for the element itself and one
			// for its Traversed form.
			messageBus.RegisterConsumer(_componentContext.Resolve<FileConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<FileTraversedConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<GroupConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<GroupTraversedConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<UnitConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<UnitTraversedConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<SegmentConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<IgnorableConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<PlainTextConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<CodePointConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<StandaloneCodeConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<SpanningCodeConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<SpanningCodeStartConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<SpanningCodeEndConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<MarkedSpanConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<MarkedSpanCommentConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<MarkedSpanStartConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<MarkedSpanEndConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<CDataTagConsumer>());

			messageBus.RegisterConsumer(_componentContext.Resolve<UnitNoteConsumer>());
		}
	}
}
