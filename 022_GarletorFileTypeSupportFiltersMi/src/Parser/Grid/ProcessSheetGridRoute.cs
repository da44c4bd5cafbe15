/*
 * Once a worksheet reaches post-processing, this walks each element of the current sheet's grid
 * and hands it to one shared SheetVisitor, which then acts on the element by its type. The grid is
 * read from the parser context when Handle runs, not at construction, so it belongs to whichever
 * sheet is current at that moment.
 */
#region Using Directives

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
	#region ProcessSheetGridRoute Class

	internal class ProcessSheetGridRoute : IRoute<PostProcessWorksheet>
	{
		#region Constructors

		public ProcessSheetGridRoute(ExcelParserContext excelParserContext, SheetVisitor sheetVisitor)
		{
			_excelParserContext = excelParserContext;
			_sheetVisitor = sheetVisitor;
		}

		#endregion

		#region IRoute members

		public bool CanHandle(PostProcessWorksheet postProcessWorksheet)
		{
			// Accepts every message with no check, so this route always handles post-processing.
			return true;
		}

		public void Handle(PostProcessWorksheet postProcessWorksheet)
		{
			foreach (ISheetElement element in _excelParserContext.CurrentSheet.Grid)
			{
				element.AcceptVisitor(_sheetVisitor);
			}
		}

		#endregion

		#region Private Fields

		private readonly ExcelParserContext _excelParserContext;
		private readonly SheetVisitor _sheetVisitor;

		#endregion
	}

	#endregion
}
