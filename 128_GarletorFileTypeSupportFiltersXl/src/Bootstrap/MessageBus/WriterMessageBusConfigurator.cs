/*
 * Resolves each writer consumer from the Autofac context that built this configurator and hands it
 * to the given bus. Every consumer type must be registered in that container, as
 * WriterRegistrationModule does, or Resolve throws. The consumers are registered there with the
 * default lifetime, so each Configure call resolves new instances, while the contexts they depend
 * on are single instances they share.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.MessageBus
{
	/// <summary>
	/// Registers the writer consumers: the pieces of a paragraph unit, then its items. Consumers of
	/// one message type each take the items they can; the unknown tag pair consumer takes the tag
	/// pairs no other does.
	/// </summary>
	internal class WriterMessageBusConfigurator : IWriterMessageBusConfigurator
	{
		/// <summary>
		/// The context is kept, not a list of consumers, so they are resolved only when Configure
		/// runs.
		/// </summary>
		private readonly IComponentContext _componentContext;

		public WriterMessageBusConfigurator(IComponentContext componentContext)
		{
			_componentContext = componentContext;
		}

		public void Configure(IMessageBus messageBus)
		{
			messageBus.RegisterConsumer(_componentContext.Resolve<SegmentContentPairConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<OutOfSegmentContentPairConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<FileCommentConsumer>());

			// Consumers for text and for revision and comment markers.
			messageBus.RegisterConsumer(_componentContext.Resolve<TextConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<RevisionMarkerConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<CommentMarkerConsumer>());

			// Placeholder consumers: code points, standalone codes and the two ends of spanning
			// codes and marked spans.
			messageBus.RegisterConsumer(_componentContext.Resolve<PlaceholderCodePointConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<PlaceholderStandaloneCodeConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<PlaceholderSpanningCodeStartConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<PlaceholderSpanningCodeEndConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<PlaceholderMarkedSpanStartConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<PlaceholderMarkedSpanEndConsumer>());

			// Tag pair consumers, plain and cloned, then CDATA and unknown.
			messageBus.RegisterConsumer(_componentContext.Resolve<TagPairSpanningCodeConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<ClonedTagPairSpanningCodeConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<TagPairMarkedSpanConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<ClonedTagPairMarkedSpanConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<CDataTagPairConsumer>());
			messageBus.RegisterConsumer(_componentContext.Resolve<UnknownTagPairConsumer>());
		}
	}
}
