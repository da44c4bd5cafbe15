/*
 * Handles comment nodes through the base consumer's dispatch. Only the fallback is overridden, so
 * a comment that starts a paragraph unit is written by the base as that unit's translation.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// Writes a comment no paragraph unit holds as it was.
	/// </summary>
	public class CommentConsumer : NodeWriterConsumer<CommentNode>
	{
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;

		public CommentConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext,
			IEntityMarkerConversionService entityMarkerConversionService)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_entityMarkerConversionService = entityMarkerConversionService;
		}

		protected override void WriteFallbackElement(CommentNode xmlNode)
		{
			// The comment's full string form goes out as a placeholder, with entity markers turned
			// back into their original text first.
			XmlNodeWriterService.WritePlaceholder(_entityMarkerConversionService.BackwardEntityMarkersConversion(xmlNode.ToString()));
		}
	}
}
