/*
 * Message that carries a tag pair met during writing; IsTagPairAutoCloned lets subscribers ask,
 * through the extension method, whether the pair was auto-cloned.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages
{
	internal class TagPairFound : IMessage
	{
		public TagPairFound(ITagPair tagPair)
		{
			TagPair = tagPair;
		}

		public ITagPair TagPair { get; private set; }

		public virtual bool IsTagPairAutoCloned()
		{
			return TagPair.IsAutoCloned();
		}
	}
}
