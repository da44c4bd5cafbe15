/*
 * Turns each dataValidation element of the sheet pass into a DataValidation and keeps it as the
 * current rule between its start and end tags, but only while data validation processing is
 * enabled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.InlineDataValidation
{
	internal class DataValidationRoute : IRoute<Entity>
	{
		private readonly ExcelParserContext _context;
		private readonly DataValidationParserInfo _dataValidationParserInfo;
		private readonly XlsxTextConversionService _conversionService;

		public DataValidationRoute(
			ExcelParserContext context,
			XlsxTextConversionService conversionService
			)
		{
			_context = context;
			_conversionService = conversionService;
			_dataValidationParserInfo = _context.DataValidationInfo;
		}
	
		public bool CanHandle(Entity entity)
		{
			if (!_context.Settings.CommonSettings.ProcessDataValidation)
				return false;
			
			if (entity.Name != "dataValidation")
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			if (entity.IsEndTag())
			{
				// Clearing the current rule here stops content that comes after the element from
				// being attached to this rule.
				_dataValidationParserInfo.CurrentDataValidationEntity = null;
			}
			else
			{
				// SheetRelativePath comes from the current sheet, so CurrentSheet must be set
				// before any dataValidation element arrives.
				var dataValidation = new DataValidation(entity, _conversionService)
				{
					SheetRelativePath = _context.CurrentSheet.Reference.RelativePath
				};
				_dataValidationParserInfo.CurrentDataValidationEntity = dataValidation;
				// The same instance is both stored in the grid and made current, so formula routes
				// that fill it later change the stored element.
				_context.CurrentSheet.Grid.StoreElement(dataValidation);
			}
		}
	}
}
