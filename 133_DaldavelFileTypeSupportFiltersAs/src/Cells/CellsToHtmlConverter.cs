/*
 * Renders a spreadsheet as one self-contained HTML page, preview.html in the target folder,
 * through Aspose.Cells, loading the Cells license in the static constructor before the first
 * conversion. If opening or saving throws, the workbook is loaded again, every chart is removed,
 * and the save is retried. A failure on that second try reaches the caller.
 */
using System;
using System.IO;

using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;

using Aspose.Cells;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Cells
{
    public static class CellsToHtmlConverter
    {
        static CellsToHtmlConverter()
        {
            CellsLicenser.LoadLicense();
        }

        public static void Convert(string input, string targetFolder, bool showComments)
        {
            var outputFile = Path.Combine(targetFolder, "preview.html");

            // Images go into the page as base64, and hidden sheets, rows and columns are dropped.
            // Comments are exported only when showComments is true.
            var htmlSaveOptions = new HtmlSaveOptions
            {
                ExportImagesAsBase64 = true,
                ExportSingleTab = true,
                IsExportComments = showComments,
                CreateDirectory = true,
                ExportHiddenWorksheet = false,
                HiddenRowDisplayType = HtmlHiddenRowDisplayType.Remove,
                HiddenColDisplayType = HtmlHiddenColDisplayType.Remove,
                ExportGridLines = true
            };
            try
            {
                using (var workbook = new Workbook(input))
                {
                    workbook.Save(outputFile, htmlSaveOptions);
                }
            }
            catch
            {
                using (var workbook = new Workbook(input))
                {
                    //remove all the chart first, then try again.
                    foreach (var worksheet in workbook.Worksheets)
                    {
                        worksheet.Charts.Clear();
                    }

                    workbook.Save(outputFile, htmlSaveOptions);
                }
            }
        }
    }
}
