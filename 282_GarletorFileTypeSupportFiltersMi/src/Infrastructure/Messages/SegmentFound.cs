/*
 * Message wrapping one ISegment, set in the constructor.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class SegmentFound : IMessage
	{
		public SegmentFound(ISegment segment)
		{
			Segment = segment;
		}

		public ISegment Segment { get; private set; }
	}
}
