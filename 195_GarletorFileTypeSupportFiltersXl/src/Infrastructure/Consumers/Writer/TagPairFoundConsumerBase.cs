/*
 * Serves as a base for writer consumers of TagPairFound messages. Consume does nothing here and is
 * meant to be overridden. CanConsume rejects auto-cloned tag pairs. PublishInnerMarkupDataFound
 * hands every child item of a tag pair to the shared events publisher as a visitor.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
	internal class TagPairFoundConsumerBase : IConsume<TagPairFound>
	{
		private readonly MarkupDataEventsPublisher _eventsPublisher;

		public TagPairFoundConsumerBase(MarkupDataEventsPublisher eventsPublisher)
		{
			_eventsPublisher = eventsPublisher;
		}

		public virtual void Consume(TagPairFound message) { }

		protected bool CanConsume(TagPairFound message)
		{
			return !message.IsTagPairAutoCloned();
		}

		protected void PublishInnerMarkupDataFound(ITagPair tagPair)
		{
			foreach(var markupData in (IEnumerable<IAbstractMarkupData>)tagPair)
			{
				markupData.AcceptVisitor(_eventsPublisher);
			}
		}
	}
}
