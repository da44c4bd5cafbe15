/*
 * Handles the non-visual properties (cNvPr) element of a diagram point. It records the element's
 * position in the diagram context. When alternative text extraction is enabled, it also stores the
 * converted title and descr attribute values as the point's alternative text title and
 * description.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class DiagramPointNonVisualPropertiesRoute : IRoute<Entity>
	{
		private readonly ExcelParserContext _excelParserContext;
		private readonly DiagramContext _diagramContext;
		private readonly XlsxTextConversionService _xlsxTextConversionService;

		public DiagramPointNonVisualPropertiesRoute(
			ExcelParserContext excelParserContext,
			DiagramContext diagramContext,
			XlsxTextConversionService xlsxTextConversionService)
		{
			_excelParserContext = excelParserContext;
			_diagramContext = diagramContext;
			_xlsxTextConversionService = xlsxTextConversionService;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("cNvPr") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The position is recorded before the setting is checked, so it is kept even when
			// alternative text extraction is off.
			_diagramContext.SetDiagramPointNonVisualPropertiesEntityPosition(entity.Position);

			ExtractAlternativeText(entity);
		}

		private void ExtractAlternativeText(Entity entity)
		{
			if (!_excelParserContext.Settings.CommonSettings.ExtractAlternativeText)
			{
				return;
			}

			// Extract alternative text from the entity. It is stored in attributes of the non-visual
			// drawing properties (cNvPr) of the element.
			string title = entity.GetAttributeValue("title");
			// An empty or missing title leaves the context untouched. Title and description are
			// checked separately, so either can be set without the other.
			if (!string.IsNullOrEmpty(title))
			{
				_diagramContext.SetDiagramPointAlternativeTextTitle(ExtractText(title));
			}

			string description = entity.GetAttributeValue("descr");
			if (!string.IsNullOrEmpty(description))
			{
				_diagramContext.SetDiagramPointAlternativeTextDescription(ExtractText(description));
			}
		}

		/// <summary>
		/// Both parts of the alternative text go through the same attribute-value conversion that
		/// the hyperlink route uses for tooltips.
		/// </summary>
		private string ExtractText(string altText)
		{
			return _xlsxTextConversionService.ConvertForwardForAttributeValue(altText);
		}
	}
}
