/*
 * Captures the literal item list of an inline list validation. When content arrives inside
 * formula1 of the current list rule and is a quoted string, its text without the quotes is
 * converted and stored as the rule's TextContent. Nothing happens when data validation processing
 * is switched off.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.InlineDataValidation
{
	internal class DataValidationFormula1ContentRoute : IRoute<Entity>
	{
		private readonly ExcelParserContext _context;
		private readonly XlsxTextConversionService _conversionService;

		public DataValidationFormula1ContentRoute(
			ExcelParserContext context,
			XlsxTextConversionService conversionService)
		{
			_context = context;
			_conversionService = conversionService;
		}

		public bool CanHandle(Entity entity)
		{
			// Accepts every entity; the real filtering is the private overload called inside
			// Handle, which needs the current rule.
			return true;
		}

		public void Handle(Entity entity)
		{
			var dataValidationParserInfo = _context.DataValidationInfo;
			var dataValidation = dataValidationParserInfo.CurrentDataValidationEntity;

			if (!CanHandle(dataValidation, entity))
				return;
			
			// Only quoted literals count, and other content is left to other routes. Trim strips
			// every leading and trailing quote, so "\"Yes,No\"" gives Yes,No.
			if (entity.Value.StartsWith("\"", StringComparison.Ordinal) && entity.Value.EndsWith("\"", StringComparison.Ordinal))
			{
				dataValidation.TextContent = _conversionService.ConvertForward(entity.Value.Trim('"'));
			}
		}

		private bool CanHandle(DataValidation dataValidation, Entity entity)
		{
			return _context.Settings.CommonSettings.ProcessDataValidation
					&& entity.EntityType == EntityType.Content
					&& dataValidation != null
					&& dataValidation.IsInsideFormulaOne
					&& entity.Value != null
					&& dataValidation.Type == DataValidationConstants.ListType;
		}
	}
}
