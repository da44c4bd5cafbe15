using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	/// <summary>
	/// Reads from the sheet view whether the sheet is shown right to left, which orders its
	/// drawings from the right.
	/// </summary>
	internal class SheetViewRoute : IRoute<Entity>
	{
		private readonly ExcelParserContext _excelParserContext;

		public SheetViewRoute(ExcelParserContext excelParserContext)
		{
			_excelParserContext = excelParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.LocalNameIs(WorksheetConstants.SheetView) && entity.IsStartOrEmptyTag();
		}

		public void Handle(Entity entity)
		{
			var rightToLeft = entity.GetAttributeValue(WorksheetConstants.RightToLeftAttribute);
			_excelParserContext.CurrentSheet.IsRightToLeft = rightToLeft == WorksheetConstants.RightToLeftTrueValue || rightToLeft == "true";
		}
	}
}
