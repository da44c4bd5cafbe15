/*
 * Hands each CDATA node message to the paragraph target location service, which computes a
 * position for that node with the AfterWriting status.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class CdataEndPositionConsumer:Consumer<XmlNodeMessage<CdataNode>>
	{
		private readonly ParagraphTargetLocationService _paragraphTargetLocationService;

		public CdataEndPositionConsumer(ParagraphTargetLocationService paragraphTargetLocationService)
		{
			_paragraphTargetLocationService = paragraphTargetLocationService;
		}

		protected override void Consume(XmlNodeMessage<CdataNode> message)
		{
			// AfterWriting marks this as the end-side call; the start consumer makes the same call
			// for a CDATA node with BeforeWriting instead.
			_paragraphTargetLocationService.ComputePosition(message.XmlNode, ParagraphWrittenStatus.AfterWriting);
		}
	}
}
