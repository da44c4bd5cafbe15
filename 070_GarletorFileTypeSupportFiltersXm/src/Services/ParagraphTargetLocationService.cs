using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	/// <summary>
	/// Notes where in the target each paragraph unit begins and ends, so that messages about the
	/// target (from its validation) can be traced back to the paragraph.
	/// </summary>
	public class ParagraphTargetLocationService
	{
		private readonly ParagraphUnitsWriterContext _paragraphUnitsWriterContext;
		private readonly XmlWriterContext _xmlWriterContext;

		public ParagraphTargetLocationService(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext)
		{
			_paragraphUnitsWriterContext = paragraphUnitsWriterContext;
			_xmlWriterContext = xmlWriterContext;
		}

		public void ComputePosition(XmlNode node, ParagraphWrittenStatus status)
		{
			var nodeParagraphUnit = _paragraphUnitsWriterContext.GetParagraphUnitContaining(node.Id);
			if (nodeParagraphUnit == null)
			{
				return;
			}
			if (status == ParagraphWrittenStatus.BeforeWriting && nodeParagraphUnit.StartsWith(node.Id))
			{
				nodeParagraphUnit.StartNodeIdInTarget = _xmlWriterContext.CurrentTargetLocation;
			}
			else if (status == ParagraphWrittenStatus.AfterWriting && nodeParagraphUnit.StartsWith(node.Id))
			{
				// The whole translation is written where the first node stood.
				nodeParagraphUnit.EndNodeIdInTarget = _xmlWriterContext.CurrentTargetLocation;
			}
		}
	}
}
