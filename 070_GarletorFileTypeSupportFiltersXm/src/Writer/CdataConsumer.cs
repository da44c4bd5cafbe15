/*
 * Runs each CDATA node through the base consumer's dispatch. A node outside any paragraph unit
 * goes to WriteFallbackElement. The first node of a unit goes to ReplaceWithTranslatedContent,
 * which builds the section text itself instead of using the inline tag writer. Both the fallback
 * and an embedded-content unit with no stored translation convert entity markers back, and every
 * result is written through WriteCdataAsStructure.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer
{
	/// <summary>
	/// Writes a CDATA section: translated, its translation as CDATA text (the text is not escaped;
	/// a "]]&gt;" in it splits the section); else as it was.
	/// </summary>
	public class CdataConsumer : NodeWriterConsumer<CdataNode>
	{
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;
		private readonly TranslatedEmbeddedContentContext _translatedEmbeddedContentContext;
		/// <summary>
		/// Turns the translated paragraph into the single string that the section wraps.
		/// </summary>
		private readonly SimpleTextExtractorVisitor _textExtractor = new SimpleTextExtractorVisitor();

		public CdataConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, TranslatedEmbeddedContentContext translatedEmbeddedContentContext,
			IEntityMarkerConversionService entityMarkerConversionService)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_entityMarkerConversionService = entityMarkerConversionService;
			_translatedEmbeddedContentContext = translatedEmbeddedContentContext;
		}

		protected override void ReplaceWithTranslatedContent(NodeParagraphUnit nodeParagraphUnit, CdataNode xmlNode)
		{
			string content;
			if (nodeParagraphUnit.IsMarkerForEmbeddedContent())
			{
				// With no translated embedded content stored for the marker unit, the node's
				// original value is written instead, with its entity markers converted back.
				if (!_translatedEmbeddedContentContext.TryGetTranslatedContent(nodeParagraphUnit, out content))
				{
					content = _entityMarkerConversionService.BackwardEntityMarkersConversion(xmlNode.Value);
				}
			}
			else
			{
				content = _textExtractor.ExtractText(GetTranslation(nodeParagraphUnit));
			}
			// Every "]]>" in the content becomes "]]]]><![CDATA[>". This closes the section after
			// "]]" and opens a new one for ">". For example, content "a]]>b" is written as
			// "<![CDATA[a]]]]><![CDATA[>b]]>".
			XmlNodeWriterService.WriteCdataAsStructure("<![CDATA[" + content.Replace("]]>", "]]]]><![CDATA[>") + "]]>");
		}

		protected override void WriteFallbackElement(CdataNode xmlNode)
		{
			// Writes the node's whole string form, not just its Value, after converting entity
			// markers back.
			XmlNodeWriterService.WriteCdataAsStructure(_entityMarkerConversionService.BackwardEntityMarkersConversion(xmlNode.ToString()));
		}
	}
}
