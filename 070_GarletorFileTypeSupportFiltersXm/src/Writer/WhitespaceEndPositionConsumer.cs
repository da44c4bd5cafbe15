/*
 * Handles each whitespace node message by passing the node to the shared
 * ParagraphTargetLocationService with ParagraphWrittenStatus.AfterWriting.
 * WhitespaceStartPositionConsumer passes the same kind of node with BeforeWriting.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class WhitespaceEndPositionConsumer : Consumer<XmlNodeMessage<WhitespaceNode>>
	{
		private readonly ParagraphTargetLocationService _paragraphPositionComputing;

		public WhitespaceEndPositionConsumer(ParagraphTargetLocationService paragraphPositionComputing)
		{
			_paragraphPositionComputing = paragraphPositionComputing;
		}

		protected override void Consume(XmlNodeMessage<WhitespaceNode> message)
		{
			_paragraphPositionComputing.ComputePosition(message.XmlNode, ParagraphWrittenStatus.AfterWriting);
		}
	}
}
