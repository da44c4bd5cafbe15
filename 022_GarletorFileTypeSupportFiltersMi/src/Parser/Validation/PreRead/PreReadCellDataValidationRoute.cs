/*
 * Collects text-length validations during the pre-read pass. A start tag whose type is textLength
 * becomes the current rule and makes sure the collection exists. Its end tag moves the rule into
 * ValidationCriterias and clears the current slot. Validations of other types are never made
 * current here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead
{
	internal class PreReadCellDataValidationRoute : IRoute<Entity>
	{
		private readonly XlsxTextConversionService _conversionService;
		private readonly DataValidationParserInfo _dataValidationParserInfo;

		public PreReadCellDataValidationRoute(
			ExcelParserContext context,
			XlsxTextConversionService conversionService)
		{
			_conversionService = conversionService;
			_dataValidationParserInfo = context.DataValidationInfo;
		}
		
		public bool CanHandle(Entity entity)
		{
			return entity.Name == DataValidationConstants.DataValidationTag; 
		}

		public void Handle(Entity entity)
		{
			// End tags are acted on only once the list exists, that is, after a text-length rule
			// was seen. Before that an end tag falls to the else branch, where a missing or
			// different type leaves the state unchanged.
			if (_dataValidationParserInfo.ValidationCriterias != null && entity.IsEndTag())
			{
				if (_dataValidationParserInfo.CurrentDataValidationEntity != null)
				{
					_dataValidationParserInfo.ValidationCriterias.Add(_dataValidationParserInfo.CurrentDataValidationEntity);
				}
				_dataValidationParserInfo.CurrentDataValidationEntity = null;
			}
			else
			{
				var type = entity.GetAttributeValue(DataValidationConstants.TypeAttribute);
				if (type == DataValidationConstants.TextLengthType)
				{
					_dataValidationParserInfo.CurrentDataValidationEntity = new DataValidation(entity, _conversionService);
					if (_dataValidationParserInfo.ValidationCriterias == null)
					{
						// The list is created lazily, so a workbook with no text-length rules
						// leaves ValidationCriterias null.
						_dataValidationParserInfo.ValidationCriterias = new  List<DataValidation>();
					}
				}
			}
		}
	}
}
