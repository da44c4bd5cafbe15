/*
 * Writes tag pairs that arrive in TagPairFound messages, acting only on pairs the message marks as
 * auto-cloned and ignoring all other messages. Each accepted pair is written by the strategy the
 * selector returns for it.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
	internal class AutoClonedTagPairFoundConsumer : IConsume<TagPairFound>
	{
		readonly AutoClonedTagWriterStrategySelector _strategySelector; 

		public AutoClonedTagPairFoundConsumer(AutoClonedTagWriterStrategySelector strategySelector)
		{
			_strategySelector = strategySelector;
		}

		public virtual void Consume(TagPairFound message)
		{
			if (!CanConsume(message))
				return;

			ITagPair tp = message.TagPair;
			WriteTagPair(tp);
		}

		void WriteTagPair(ITagPair tagPair)
		{
			// The strategy is chosen per tag pair, not once per consumer, so different pairs can
			// be written differently.
			_strategySelector.SelectWriterStrategy(tagPair).Write(tagPair);
		}

		static bool CanConsume(TagPairFound tagPairFound)
		{
			return tagPairFound.IsTagPairAutoCloned();
		}
	}
}
