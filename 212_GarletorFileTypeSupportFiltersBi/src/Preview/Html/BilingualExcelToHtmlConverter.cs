/*
 * Excel-to-HTML converter built with the bilingual Excel preview tweaker; its conversion step
 * passes the input path, target folder and comment flag to CellsToHtmlConverter.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Cells;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html
{
	internal class BilingualExcelToHtmlConverter : AbstractExcelToHtmlConverter
	{
		public BilingualExcelToHtmlConverter() : base(new BilingualExcelHtmlPreviewTweaker())
		{
		}

		protected override void ConvertToHtml(string input, string targetFolder, bool showComments)
		{
			CellsToHtmlConverter.Convert(input, targetFolder, showComments);
		}
	}
}
