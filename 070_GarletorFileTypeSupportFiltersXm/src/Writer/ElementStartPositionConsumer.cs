/*
 * Hands each element node message to the paragraph target location service, which computes a
 * position for that node with the BeforeWriting status.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	public class ElementStartPositionConsumer:Consumer<XmlNodeMessage<ElementNode>>
	{
		/// <summary>
		/// The service is stored once in the constructor and reused for every message this consumer
		/// handles.
		/// </summary>
		private readonly ParagraphTargetLocationService _paragraphPositionComputing;

		public ElementStartPositionConsumer(ParagraphTargetLocationService paragraphPositionComputing)
		{
			_paragraphPositionComputing = paragraphPositionComputing;
		}

		protected override void Consume(XmlNodeMessage<ElementNode> message)
		{
			_paragraphPositionComputing.ComputePosition(message.XmlNode, ParagraphWrittenStatus.BeforeWriting);
		}
	}
}
