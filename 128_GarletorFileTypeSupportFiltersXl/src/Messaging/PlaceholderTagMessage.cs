/*
 * Message carrying a single placeholder tag for the message bus.
 */
#region Using directives

using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Messaging
{
	internal class PlaceholderTagMessage : IMessage
	{
		private readonly IPlaceholderTag _placeholderTag;

		public IPlaceholderTag PlaceholderTag => _placeholderTag;

		public PlaceholderTagMessage(IPlaceholderTag placeholderTag)
		{
			_placeholderTag = placeholderTag;
		}
	}
}
