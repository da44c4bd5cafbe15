/*
 * Handles DOCTYPE nodes through the base consumer's dispatch. Only the fallback is overridden, so
 * a declaration that starts a paragraph unit is written by the base from that unit's content.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// Writes the DOCTYPE declaration as it was.
	/// </summary>
	public class DocTypeConsumer : NodeWriterConsumer<DocumentTypeNode>
	{
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;

		public DocTypeConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext,
			IEntityMarkerConversionService entityMarkerConversionService)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_entityMarkerConversionService = entityMarkerConversionService;
		}

		protected override void WriteFallbackElement(DocumentTypeNode xmlNode)
		{
			// The name and identifiers are passed as they are. Only the internal subset goes
			// through the entity marker conversion before writing.
			XmlNodeWriterService.WriteDocType(xmlNode.Name, xmlNode.PublicId, xmlNode.SystemId,
				_entityMarkerConversionService.BackwardEntityMarkersConversion(xmlNode.Subset));
		}
	}
}
