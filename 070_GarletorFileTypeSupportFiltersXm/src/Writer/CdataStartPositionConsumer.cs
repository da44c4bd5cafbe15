/*
 * Hands each CDATA node message to the paragraph target location service, which computes a
 * position for that node with the BeforeWriting status.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class CdataStartPositionConsumer:Consumer<XmlNodeMessage<CdataNode>>
	{
		private readonly ParagraphTargetLocationService _paragraphTargetLocationService;

		public CdataStartPositionConsumer(ParagraphTargetLocationService paragraphTargetLocationService)
		{
			_paragraphTargetLocationService = paragraphTargetLocationService;
		}

		protected override void Consume(XmlNodeMessage<CdataNode> message)
		{
			// BeforeWriting pairs this start-side call with the end consumer's AfterWriting call
			// on the same kind of CDATA node.
			_paragraphTargetLocationService.ComputePosition(message.XmlNode, ParagraphWrittenStatus.BeforeWriting);
		}
	}
}
