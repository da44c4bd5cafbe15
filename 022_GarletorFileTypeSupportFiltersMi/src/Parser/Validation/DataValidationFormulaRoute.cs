/*
 * Marks whether parsing is inside the formula1 element of the current data validation, so content
 * routes can tell formula1 text from other content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation
{
	internal class DataValidationFormulaRoute : IRoute<Entity>
	{
		private readonly DataValidationParserInfo _dataValidationParserInfo;

		public DataValidationFormulaRoute(ExcelParserContext context)
		{
			_dataValidationParserInfo = context.DataValidationInfo;
		}

		public bool CanHandle(Entity entity)
		{
			// Without a current validation there is nothing to flag, so a formula1 outside one is
			// ignored.
			if (_dataValidationParserInfo.CurrentDataValidationEntity == null || !entity.LocalNameIs("formula1"))
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			// A start tag sets the flag and an end tag clears it, so it is true only between them.
			_dataValidationParserInfo.CurrentDataValidationEntity.IsInsideFormulaOne = !entity.IsEndTag();
		}
	}
}
