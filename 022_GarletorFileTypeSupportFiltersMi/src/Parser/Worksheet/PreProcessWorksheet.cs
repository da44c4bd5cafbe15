/*
 * Message that carries only a worksheet's SheetReference; LoadWorksheetRelationshipsRoute handles
 * it and reads the sheet's path and id from Reference.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class PreProcessWorksheet : IMessage
	{
		private readonly SheetReference _sheetReference;

		public SheetReference Reference => _sheetReference;

		public PreProcessWorksheet(SheetReference sheetReference)
		{
			_sheetReference = sheetReference;
		}
	}
}
