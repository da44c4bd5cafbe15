/*
 * Message published by the metadata node writer at each sub-flow offset, carrying that location.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages
{
	internal class SubFlowFound : IMessage
	{
		public SubFlowLocation Location { get; private set; }

		public SubFlowFound(SubFlowLocation location)
		{
			Location = location;
		}
	}
}
