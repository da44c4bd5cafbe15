/*
 * Message wrapping one ITagPair, set in the constructor.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class TagPairFound : IMessage
	{
		public TagPairFound(ITagPair tag)
		{
			Tag = tag;
		}

		public ITagPair Tag { get; private set; }
	}
}
