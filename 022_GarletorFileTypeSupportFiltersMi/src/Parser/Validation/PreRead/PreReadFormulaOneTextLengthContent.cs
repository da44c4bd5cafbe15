/*
 * Records the bound of a text-length validation during pre-read. Unquoted content seen while a
 * textLength rule is current is stored as its LengthRestriction, for example "10". Content is
 * taken whether or not it lies inside formula1, so when several values appear the last one stays.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead
{
	internal class PreReadFormulaOneTextLengthContent : IRoute<Entity>
	{
		private readonly DataValidationParserInfo _dataValidationParserInfo;

		public PreReadFormulaOneTextLengthContent(ExcelParserContext context)
		{
			_dataValidationParserInfo = context.DataValidationInfo;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.EntityType == EntityType.Content && _dataValidationParserInfo.CurrentDataValidationEntity != null
				&& _dataValidationParserInfo.CurrentDataValidationEntity.Type == DataValidationConstants.TextLengthType
				&& !entity.Value.StartsWith("\"", StringComparison.Ordinal)
				&& !entity.Value.EndsWith("\"", StringComparison.Ordinal);
		}

		public void Handle(Entity entity)
		{
			// Stored as raw text, with no number parsing.
			_dataValidationParserInfo.CurrentDataValidationEntity.LengthRestriction = entity.Value;
		}
	}
}
