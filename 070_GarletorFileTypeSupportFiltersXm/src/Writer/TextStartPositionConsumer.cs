/*
 * Handles each text node message by passing the node to the shared ParagraphTargetLocationService
 * with ParagraphWrittenStatus.BeforeWriting. TextEndPositionConsumer does the same for text nodes
 * with AfterWriting.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class TextStartPositionConsumer : Consumer<XmlNodeMessage<TextNode>>
	{
		private readonly ParagraphTargetLocationService _paragraphPositionComputing;

		public TextStartPositionConsumer(ParagraphTargetLocationService paragraphPositionComputing)
		{
			_paragraphPositionComputing = paragraphPositionComputing;
		}

		protected override void Consume(XmlNodeMessage<TextNode> message)
		{
			_paragraphPositionComputing.ComputePosition(message.XmlNode, ParagraphWrittenStatus.BeforeWriting);
		}
	}
}
