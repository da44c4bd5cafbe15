/*
 * Handles each whitespace node message by passing the node to the shared
 * ParagraphTargetLocationService with ParagraphWrittenStatus.BeforeWriting.
 * WhitespaceEndPositionConsumer passes the same kind of node with AfterWriting.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class WhitespaceStartPositionConsumer : Consumer<XmlNodeMessage<WhitespaceNode>>
	{
		private readonly ParagraphTargetLocationService _paragraphPositionComputing;

		public WhitespaceStartPositionConsumer(ParagraphTargetLocationService paragraphPositionComputing)
		{
			_paragraphPositionComputing = paragraphPositionComputing;
		}

		protected override void Consume(XmlNodeMessage<WhitespaceNode> message)
		{
			_paragraphPositionComputing.ComputePosition(message.XmlNode, ParagraphWrittenStatus.BeforeWriting);
		}
	}
}
