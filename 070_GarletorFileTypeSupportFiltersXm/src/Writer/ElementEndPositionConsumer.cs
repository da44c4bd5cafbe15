/*
 * Hands each element node message to the paragraph target location service, which computes a
 * position for that node with the AfterWriting status.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class ElementEndPositionConsumer:Consumer<XmlNodeMessage<ElementNode>>
	{
		private readonly ParagraphTargetLocationService _paragraphPositionComputing;

		public ElementEndPositionConsumer(ParagraphTargetLocationService paragraphPositionComputing)
		{
			_paragraphPositionComputing = paragraphPositionComputing;
		}

		protected override void Consume(XmlNodeMessage<ElementNode> message)
		{
			// Only the node and the status reach the service; nothing else carried by the message
			// is passed on.
			_paragraphPositionComputing.ComputePosition(message.XmlNode, ParagraphWrittenStatus.AfterWriting);
		}
	}
}
