/*
 * Handles processing instruction nodes through the base consumer's dispatch. Only the fallback is
 * overridden, so an instruction that starts a paragraph unit is written by the base from that
 * unit's translation.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// Writes a processing instruction no paragraph unit holds as it was.
	/// </summary>
	public class ProcessingInstructionConsumer : NodeWriterConsumer<ProcessingInstructionNode>
	{
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;

		public ProcessingInstructionConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext,
			IEntityMarkerConversionService entityMarkerConversionService)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_entityMarkerConversionService = entityMarkerConversionService;
		}

		protected override void WriteFallbackElement(ProcessingInstructionNode xmlNode)
		{
			// The target name is written as it is. Only the instruction's text has its entity
			// markers turned back before writing.
			XmlNodeWriterService.WriteProcessingInstruction(xmlNode.Name, _entityMarkerConversionService.BackwardEntityMarkersConversion(xmlNode.Text));
		}
	}
}
