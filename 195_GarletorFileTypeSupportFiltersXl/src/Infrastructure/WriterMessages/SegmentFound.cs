/*
 * Message that carries a segment met during writing, passed to subscribers that output segment
 * content.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages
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
