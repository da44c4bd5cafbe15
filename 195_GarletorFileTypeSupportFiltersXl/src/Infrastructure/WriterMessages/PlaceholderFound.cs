/*
 * Message published when a placeholder tag is met during writing, carrying that tag to
 * subscribers.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages
{
	internal class PlaceholderFound : IMessage
	{
		public PlaceholderFound(IPlaceholderTag tag)
		{
			Tag = tag;
		}

		public IPlaceholderTag Tag { get; private set; }
	}
}
