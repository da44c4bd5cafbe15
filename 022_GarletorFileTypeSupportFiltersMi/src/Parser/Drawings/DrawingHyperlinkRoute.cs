/*
 * Reads a click hyperlink on a drawing shape into an IllustrationHyperlink and attaches it to the
 * innermost open illustration in DrawingContext. The relationship id is looked up among the
 * relationships of the current drawing file. The tooltip is passed through the text conversion
 * service before it is stored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingHyperlinkRoute : IRoute<Entity>
	{
		private const string IdAttribute = "id";
		private readonly ExcelParserContext _excelParserContext;
		private readonly DrawingContext _drawingContext;
		private readonly XlsxTextConversionService _xlsxTextConversionService;
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

		public DrawingHyperlinkRoute(ExcelParserContext excelParserContext, DrawingContext drawingContext, XlsxTextConversionService xlsxTextConversionService, RelationshipsFileProcessor relationshipsFileProcessor)
		{
			_excelParserContext = excelParserContext;
			_drawingContext = drawingContext;
			_xlsxTextConversionService = xlsxTextConversionService;
			_relationshipsFileProcessor = relationshipsFileProcessor;
		}

		public bool CanHandle(Entity entity)
		{
			// When hyperlink extraction is off in the settings, no hyperlink element is taken.
			if (!_excelParserContext.Settings.CommonSettings.ExtractHyperlinks)
			{
				return false;
			}

			// Only non-end tags pass, so a hyperlink element is not read a second time at its
			// closing tag.
			if (!entity.LocalNameIs("hlinkClick") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var hyperlink = new IllustrationHyperlink();

			var relationshipId = entity.GetAttributeByLocalName(IdAttribute).Value;

			// A null or empty id leaves Relationship unset and skips the lookup. A non-empty id is
			// resolved against the relationships of the file at DrawingFilePath.
			if (!string.IsNullOrEmpty(relationshipId))
			{
				var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_drawingContext.DrawingFilePath);
				hyperlink.Relationship = relationships.GetRelationship(relationshipId);
			}

			var tooltip = entity.GetAttributeValue("tooltip");
			if (!string.IsNullOrEmpty(tooltip))
			{
				hyperlink.Tooltip = _xlsxTextConversionService.ConvertForwardForAttributeValue(tooltip);
			}

			// The hyperlink is set even when it carries neither a relationship nor a tooltip.
			// SetHyperlink needs an open illustration on the context's stack.
			_drawingContext.SetHyperlink(hyperlink);
		}
	}
}
