/*
 * Message that carries only a worksheet's SheetReference, read back through Reference; it differs
 * from PreProcessWorksheet only by its type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class PostProcessWorksheet : IMessage
	{
		private readonly SheetReference _sheetReference;

		public SheetReference Reference => _sheetReference;

		public PostProcessWorksheet(SheetReference sheetReference)
		{
			_sheetReference = sheetReference;
		}
	}
}
