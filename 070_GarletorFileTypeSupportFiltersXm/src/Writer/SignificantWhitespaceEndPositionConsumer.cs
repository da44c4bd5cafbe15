/*
 * Handles each significant-whitespace node message by passing the node to the shared
 * ParagraphTargetLocationService with ParagraphWrittenStatus.AfterWriting. The matching start
 * consumer passes the same kind of node with BeforeWriting.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class SignificantWhitespaceEndPositionConsumer : Consumer<XmlNodeMessage<SignificantWhitespaceNode>>
	{
		private readonly ParagraphTargetLocationService _paragraphPositionComputing;

		public SignificantWhitespaceEndPositionConsumer(ParagraphTargetLocationService paragraphPositionComputing)
		{
			_paragraphPositionComputing = paragraphPositionComputing;
		}

		protected override void Consume(XmlNodeMessage<SignificantWhitespaceNode> message)
		{
			_paragraphPositionComputing.ComputePosition(message.XmlNode, ParagraphWrittenStatus.AfterWriting);
		}
	}
}
