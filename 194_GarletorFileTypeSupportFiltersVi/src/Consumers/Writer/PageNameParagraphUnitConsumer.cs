/*
 * Renames Visio pages with translated text, in the same way as the master-name consumer but keyed
 * on page-id metadata. Unlike that consumer, it does not check for empty source text. The parsed
 * id selects a page in the writer context's current diagram, which must already be loaded.
 */
using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
	internal class PageNameParagraphUnitConsumer : Consumer<ParagraphUnitFound>
	{
		private readonly WriterContext _writerContext;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;


		public PageNameParagraphUnitConsumer(WriterContext writerContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor ) 
		{
		
			_writerContext = writerContext;
		    _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
		}

		protected override bool CanConsume(ParagraphUnitFound message)
		{
			return message.ParagraphUnit.DefaultContextContainsMetadata(MetadataConstants.PageIdForNameMetadataKey); 
		}

		protected override void Consume(ParagraphUnitFound message)
		{
			var paragraphUnit = message.ParagraphUnit;
			var text = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit);
			var paragraphUnitIndex = paragraphUnit.GetDefaultContextMetadata(MetadataConstants.PageIdForNameMetadataKey);
			// A non-integer metadata value throws FormatException rather than being skipped.
			var pageId = int.Parse(paragraphUnitIndex, NumberStyles.Integer, CultureInfo.InvariantCulture);


			var page = _writerContext.CurrentDiagram.Pages.GetPage(pageId);
			
			// If the lookup returns null for this id, the page names stay as they are.
			if (page!= null)
		    {
				page.Name = text;
			}
		}
	}
}
