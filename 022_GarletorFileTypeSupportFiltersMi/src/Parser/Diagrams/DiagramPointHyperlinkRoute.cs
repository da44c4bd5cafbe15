/*
 * Builds a hyperlink for the current diagram point from an opening hlinkClick element, but only
 * when hyperlink extraction is enabled. A non-empty id is resolved against the relationships of
 * the diagram data model file named in the diagram context. A non-empty tooltip goes through the
 * text conversion service. The result is stored under the element's position.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class DiagramPointHyperlinkRoute : IRoute<Entity>
	{
		private readonly ExcelParserContext _excelParserContext;
		private readonly DiagramContext _diagramContext;
		private readonly XlsxTextConversionService _xlsxTextConversionService;
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

		public DiagramPointHyperlinkRoute(
			ExcelParserContext excelParserContext,
			DiagramContext diagramContext,
			XlsxTextConversionService xlsxTextConversionService,
			RelationshipsFileProcessor relationshipsFileProcessor)
		{
			_excelParserContext = excelParserContext;
			_diagramContext = diagramContext;
			_xlsxTextConversionService = xlsxTextConversionService;
			_relationshipsFileProcessor = relationshipsFileProcessor;
		}

		public bool CanHandle(Entity entity)
		{
			// The setting is checked first. With extraction off, this route claims no hlinkClick
			// element at all.
			if (!_excelParserContext.Settings.CommonSettings.ExtractHyperlinks)
			{
				return false;
			}

			if (!entity.LocalNameIs("hlinkClick") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var hyperlink = new IllustrationHyperlink();

			string id = entity.GetAttributeByLocalName("id").Value;
			// An empty id leaves Relationship unset, but the hyperlink is still stored, possibly
			// with only a tooltip.
			if (!string.IsNullOrEmpty(id))
			{
				// The relationships come from the data model file path set by
				// DiagramReferenceRoute before that file is parsed, not from the drawing file.
				var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_diagramContext.DataModelFilePath);
				hyperlink.Relationship = relationships.GetRelationship(id);
			}

			string tooltip = entity.GetAttributeValue("tooltip");
			if (!string.IsNullOrEmpty(tooltip))
			{
				hyperlink.Tooltip = _xlsxTextConversionService.ConvertForwardForAttributeValue(tooltip);
			}

			// The hyperlink is stored even when both id and tooltip were empty. It is keyed by the
			// hlinkClick element's position.
			_diagramContext.SetDiagramPointHyperlink(entity.Position, hyperlink);
		}
	}
}
