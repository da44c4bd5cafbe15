/*
 * Message carrying one content pair of type T; the bus keys on the closed generic type, so
 * ContentPairMessage<A> and ContentPairMessage<B> reach different consumers.
 */
#region Using directives

using Garletor.FileTypeSupport.Filters.Xliff2.Writer;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Messaging
{
	internal class ContentPairMessage<T> : IMessage where T : ContentPair
	{
		private readonly T _contentPair;

		public T ContentPair => _contentPair;

		public ContentPairMessage(T contentPair)
		{
			_contentPair = contentPair;
		}
	}
}
