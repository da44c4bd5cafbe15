/*
 * Handles each significant-whitespace node message by passing the node to the shared
 * ParagraphTargetLocationService with ParagraphWrittenStatus.BeforeWriting. The matching end
 * consumer passes the same kind of node with AfterWriting.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class SignificantWhitespaceStartPositionConsumer : Consumer<XmlNodeMessage<SignificantWhitespaceNode>>
	{
		private readonly ParagraphTargetLocationService _paragraphPositionComputing;

		public SignificantWhitespaceStartPositionConsumer(ParagraphTargetLocationService paragraphPositionComputing)
		{
			_paragraphPositionComputing = paragraphPositionComputing;
		}

		protected override void Consume(XmlNodeMessage<SignificantWhitespaceNode> message)
		{
			_paragraphPositionComputing.ComputePosition(message.XmlNode, ParagraphWrittenStatus.BeforeWriting);
		}
	}
}
