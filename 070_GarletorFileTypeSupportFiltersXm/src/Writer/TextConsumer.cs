/*
 * Handles text nodes through the base consumer's dispatch. Text that starts a paragraph unit is
 * replaced by the unit's translation, later text of the same unit is dropped, and text outside any
 * unit reaches the fallback.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// Writes text no paragraph unit stands for as it was, entity references included.
	/// </summary>
	public class TextConsumer : NodeWriterConsumer<TextNode>
	{
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;

		public TextConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext,
			IEntityMarkerConversionService entityMarkerConversionService)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_entityMarkerConversionService = entityMarkerConversionService;
		}

		protected override void WriteFallbackElement(TextNode xmlNode)
		{
			// The stored value is not escaped again here; only its entity markers are converted
			// back.
			XmlNodeWriterService.WriteText(_entityMarkerConversionService.BackwardEntityMarkersConversion(xmlNode.Value));
		}
	}
}
