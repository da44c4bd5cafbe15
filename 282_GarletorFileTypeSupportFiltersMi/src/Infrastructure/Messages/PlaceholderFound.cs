/*
 * Message wrapping one IPlaceholderTag, set in the constructor.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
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
