/*
 * Converts an xlsx workbook into one self-contained HTML preview. Aspose.Cells first exports the
 * workbook into a temporary folder, with per-sheet files and a tabstrip.htm under preview_files.
 * The sheets listed in that tab strip are read, processed by XlsxHtmlPreviewTweaker and written
 * into a single file. That file also inlines the exported stylesheet and the embedded CSS and
 * script. Only the first sheet is visible, each sheet gets a selector button, and the temporary
 * folder is deleted afterwards if possible.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Aspose.Cells;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers.Html;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html
{
    internal static class XlsxToHtmlConverter
    {
        public static void Convert(string xlsxInputFilePath, string outputHtmlFilePath, bool showComments)
        {
            // A new GUID in the folder name gives each call its own folder, so separate
            // conversions never write into the same files.
            var tempFolder = Path.Combine(Path.GetTempPath(), "msoffice_xlsx_preview_" + Guid.NewGuid());
            ConvertWithAspose(xlsxInputFilePath, tempFolder, showComments);
            PackIntoSinglePreviewFile(tempFolder, outputHtmlFilePath);
            // Any error while deleting the temporary folder is ignored, so it cannot fail a
            // conversion that has already produced its output.
            try
            {
                Directory.Delete(tempFolder, true);
            }
            catch (Exception)
            {
                // doesn't matter, we can't evaluate what failured
            }
        }

        internal static void ConvertWithAspose(string input, string targetFolder, bool showComments)
        {
            // The Aspose license is loaded before any Workbook is created.
            AsposeLicenser.LoadLicense();
            var tempFile = Path.Combine(targetFolder, "preview.html");
            // Images are embedded as base64, so the preview needs no image files. Hidden
            // worksheets, rows and columns are left out of the export, and comments are exported
            // only when showComments is true.
            var options = new HtmlSaveOptions
                              {
                                  ExportImagesAsBase64 = true,
                                  ExportSingleTab = true,
                                  IsExportComments = showComments,
                                  ExportHiddenWorksheet = false,
                                  HiddenRowDisplayType = HtmlHiddenRowDisplayType.Remove,
                                  HiddenColDisplayType = HtmlHiddenColDisplayType.Remove,
                                  ExportGridLines = true
                              };

            // If saving throws ExternalException, the workbook is opened again from the input file
            // with every chart cleared, and saved again. An exception from this second attempt is
            // not caught.
            try
            {
                using (var workbook = new Workbook(input))
                {
                    workbook.Save(tempFile, options);
                }
            }
            catch (ExternalException)
            {
                using (var workbook = new Workbook(input))
                {
                    foreach (Worksheet worksheet in workbook.Worksheets)
                    {
                        worksheet.Charts.Clear();
                    }
                    workbook.Save(tempFile, options);
                }
            }
        }

        private static void PackIntoSinglePreviewFile(string folder, string targetHtmlPath)
        {
            // FileMode.Create truncates an existing file. The stream is closed when the writer
            // that owns it is disposed.
            var outStream = new FileStream(targetHtmlPath, FileMode.Create);
            using (var writer = new StreamWriter(outStream))
            {
                var sheetsInfo = GetSheetsInfo(folder);

                writer.WriteLine("<!DOCTYPE html>");
                // Only the first sheet sets the page direction. "LTR" gives a plain html tag, and
                // any other value, such as "rtl" uppercased to "RTL", gives dir="RTL".
                writer.WriteLine(GetFirstSheetDirection(folder, sheetsInfo) == "LTR" ? "<html>" : "<html dir=\"RTL\">");
                writer.WriteLine("<head>");
                writer.WriteLine(@"<meta http-equiv=""X-UA-Compatible"" content=""IE=edge""/>");
                writer.WriteLine(@"<meta charset=""utf-8"">");
                writer.WriteLine(@"<meta name=""generator"" content=""" + AssemblyNameAndVersionProvider.GetAsString() + @"""/>");

                // write sheet stylesheets
                writer.WriteLine("<style>");
                // The stylesheet exported for the sheets is copied in unchanged.
                writer.WriteLine(File.ReadAllText(Path.Combine(folder, "preview_files", "stylesheet.css")));
                writer.WriteLine("</style>");

                // write additional styles
                writer.WriteLine("<style>");
                writer.WriteLine(XlsxPreviewResourcesProvider.GetCss());
                writer.WriteLine("</style>");

                // write scripts
                writer.WriteLine("<script>");
                writer.WriteLine(XlsxPreviewResourcesProvider.GetScript());
                writer.WriteLine("</script>");

                writer.WriteLine("</head>");
                writer.WriteLine("<body>");

                // write sheets content
                writer.WriteLine("<div id=\"sheets-container\">");
                // The sheets are written before the buttons, in the order they appear in the tab
                // strip.
                WriteSheets(folder, sheetsInfo, writer);
                writer.WriteLine("</div>");

                // create selection buttons for sheets
                writer.WriteLine("<div id=\"sheet-buttons-container\">");
                WriteSheetButtons(sheetsInfo, writer);
                writer.WriteLine("</div>");

                writer.WriteLine("</body>");

                writer.WriteLine("</html>");
            }
        }

        /// <summary>
        /// Each anchor in tabstrip.htm yields one sheet, with its href as the path of that sheet's
        /// HTML file.
        /// </summary>
        private static List<SheetInfo> GetSheetsInfo(string folder)
        {
            var tabstripFile = Path.Combine(folder, "preview_files", "tabstrip.htm");
            var htmlDoc = new HtmlDocument();
            htmlDoc.Load(tabstripFile);
            // The names are HTML-encoded here because they are later written both into an
            // attribute and as button text.
            return htmlDoc.DocumentNode.SelectNodes("//a")
                .Select(a => new SheetInfo
                      {
                          Name = System.Net.WebUtility.HtmlEncode(a.InnerText),
                          HtmlPath = a.GetAttributeValue("href", "")
                      }).ToList();
        }

        private static void WriteSheets(string folder, List<SheetInfo> sheets, StreamWriter writer)
        {
            var first = true;
            foreach (var sheet in sheets)
            {
                // The first sheet is shown with display block and every later sheet is hidden with
                // display none.
                var display = first ? "block" : "none";
                var file = File.ReadAllText(Path.Combine(folder, "preview_files", sheet.HtmlPath));
                // The numeric and named entities for zero-width space, non-joiner and joiner are
                // turned back into the actual characters before parsing. This lets the annotation
                // decoding find the raw invisible characters.
                file = file
                    .Replace("&#8203;", "\u200b")
                    .Replace("&#8204;", "\u200c").Replace("&zwnj;", "\u200c")
                    .Replace("&#8205;", "\u200d").Replace("&zwj;", "\u200d");
                var sheetDoc = new HtmlDocument();
                sheetDoc.LoadHtml(file);

                //// Polish html
                var tweaker = new XlsxHtmlPreviewTweaker();
                // A new tweaker is used for each sheet, so no state carries over between sheets.
                tweaker.AlterHtmlDataObjModel(sheetDoc);
                //// End of polishing html

                writer.WriteLine("<div data-sheet-name=\"" + sheet.Name + "\" class=\"sheet-div\" style=\"display: " + display + ";\">");
                // Only the body content is kept. Each sheet's own head is dropped, and its styles
                // come from the stylesheet written earlier.
                writer.WriteLine(sheetDoc.DocumentNode.SelectSingleNode("//body").InnerHtml);
                writer.WriteLine("</div>");
                first = false;
            }
        }

        private static void WriteSheetButtons(List<SheetInfo> sheets, StreamWriter writer)
        {
            var first = true;
            foreach (var sheet in sheets)
            {
                // Only the first button is marked as selected, matching the one sheet that starts
                // visible.
                var activeClass = first ? "sheet-selector-btn selected-sheet-btn" : "sheet-selector-btn";
                writer.WriteLine(@"<div data-sheet-name=""" + sheet.Name + @""" class=""" + activeClass + @""">" + sheet.Name + "</div>");
                first = false;
            }
        }

        /// <summary>
        /// Returns "LTR" for a null or empty list. Otherwise it reads the dir attribute of the root
        /// html element of the first sheet file, defaulting to "LTR", and uppercases the result.
        /// </summary>
        private static string GetFirstSheetDirection(string folder, List<SheetInfo> sheets)
        {
            if (sheets == null || !sheets.Any())
            {
                return "LTR";
            }
            var file = File.ReadAllText(Path.Combine(folder, "preview_files", sheets[0].HtmlPath));
            var parsedHtml = new HtmlDocument();
            parsedHtml.LoadHtml(file);
            return parsedHtml.DocumentNode.SelectSingleNode("html").GetAttributeValue("dir", "LTR").ToUpper();
        }

        /// <summary>
        /// Holds the name and file path of one sheet, taken from a tab strip anchor.
        /// </summary>
        private class SheetInfo
        {
            public string Name { get; set; }
            public string HtmlPath { get; set; }
        }
    }
}
