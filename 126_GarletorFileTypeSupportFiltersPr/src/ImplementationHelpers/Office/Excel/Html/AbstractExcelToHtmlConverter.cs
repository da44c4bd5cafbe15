/*
 * Builds one self-contained HTML preview of a workbook. A subclass converts the input into a
 * temporary folder, and the sheet list is then read from preview_files/tabstrip.htm. Each sheet's
 * HTML is loaded, altered by the preview tweaker and written into one output file, together with
 * the extracted stylesheet and the supplied styles and scripts. Only the first sheet starts
 * visible, and each sheet's button carries the same data-sheet-name as its div. The temporary
 * folder is deleted afterwards, and any deletion error is ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html
{
	public abstract class AbstractExcelToHtmlConverter
	{
		private AbstractExcelHtmlPreviewTweaker _previewTweaker;

		protected abstract void ConvertToHtml(string input, string targetFolder, bool showComments);

		protected AbstractExcelToHtmlConverter(AbstractExcelHtmlPreviewTweaker previewTweaker)
		{
			_previewTweaker = previewTweaker;
		}

		public void Convert(string excelInputFilePath, string outputHtmlFilePath, bool showComments, string stylesContent, string scriptsContent)
		{
			// A GUID in the folder name keeps separate conversions from sharing a temp folder.
			var tempTargetFolder = Path.Combine(Path.GetTempPath(), "excel_preview_" + Guid.NewGuid());

			ConvertToHtml(excelInputFilePath, tempTargetFolder, showComments);
			PackIntoSinglePreviewFile(tempTargetFolder, outputHtmlFilePath, stylesContent, scriptsContent);
			try
			{
				// Deletion failures are swallowed so they do not fail a preview that has already
				// been written.
				Directory.Delete(tempTargetFolder, true);
			}
			catch (Exception)
			{
			}
		}
		private void PackIntoSinglePreviewFile(string folder, string targetHtmlPath, string stylesContent, string scriptsContent)
		{
			StreamWriter writer = null;
			try
			{
				// FileMode.Create overwrites any existing output file; disposing the writer in
				// finally closes the stream even when a later step throws.
				var strm = new FileStream(targetHtmlPath, FileMode.Create); //throws
				writer = new StreamWriter(strm);

				var sheets = GetSheetsInfo(folder);

				writer.WriteLine("<!DOCTYPE html>");
				// Any direction other than LTR, e.g. a first sheet with dir="rtl", gives an RTL
				// document.
				writer.WriteLine(GetFirstSheetDirection(folder, sheets) == "LTR" ? "<html>" : "<html dir=\"RTL\">");
				writer.WriteLine("<head>");
				writer.WriteLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\"/>");
				writer.WriteLine("<meta charset=\"utf-8\">");
				writer.WriteLine("<meta name=\"generator\" content=\"" + AssemblyNameAndVersionProvider.GetAsString() + "\"/>");
				writer.WriteLine("<style>");
				writer.WriteLine(File.ReadAllText(Path.Combine(folder, "preview_files", "stylesheet.css")));
				writer.WriteLine("</style>");
				writer.WriteLine("<style>");
				writer.WriteLine(stylesContent); 
				writer.WriteLine("</style>");
				writer.WriteLine("<script>");
				writer.WriteLine(scriptsContent);
				writer.WriteLine("</script>");

				writer.WriteLine("</head>");

				writer.WriteLine("<body>");
				writer.WriteLine("<div id=\"sheets-container\">");
				WriteSheets(folder, sheets, writer);
				writer.WriteLine("</div>");
				writer.WriteLine("<div id=\"sheet-buttons-container\">");
				WriteSheetButtons(sheets, writer);
				writer.WriteLine("</div>");
				writer.WriteLine("</body>");
				writer.WriteLine("</html>");
			}
			finally
			{
				if (writer != null)
				{
					writer.Dispose();
				}
			}
		}

		private static List<SheetInfo> GetSheetsInfo(string folder)
		{
			var tabstripHtml = Path.Combine(folder, "preview_files", "tabstrip.htm");
			var tabDoc = new HtmlDocument();
			tabDoc.Load(tabstripHtml);
			// Each anchor in the tab strip is one sheet. Its text, HTML-encoded because it is
			// later written into attributes and element text, becomes the name, and its href
			// becomes the sheet file path under preview_files.
			return tabDoc.DocumentNode.SelectNodes("//a").Select(a => new SheetInfo
			{
				Name = WebUtility.HtmlEncode(a.InnerText),
				HtmlPath = a.GetAttributeValue("href", "")
			}).ToList();
		}

		private void WriteSheets(string folder, List<SheetInfo> sheets, StreamWriter writer)
		{
			var firstSheet = true;
			foreach (var sheet in sheets)
			{
				// Only the first sheet is displayed at first; the others are hidden with display
				// none.
				var style = firstSheet ? "block" : "none";

				var sheetHtml = File.ReadAllText(Path.Combine(folder, "preview_files", sheet.HtmlPath));
				// Entities for zero-width characters are turned into the characters themselves
				// before parsing, so the annotation converter, whose transcoder encodes with
				// U+200B and U+200C, sees the raw characters.
				sheetHtml = sheetHtml.Replace("&#8203;", "\u200b").Replace("&#8204;", "\u200c")
						.Replace("&zwnj;", "\u200c").Replace("&#8205;", "\u200d").Replace("&zwj;", "\u200d");
				var sheetHtmlDoc = new HtmlDocument();
				sheetHtmlDoc.LoadHtml(sheetHtml);
				_previewTweaker.AlterHtmlDataObjModel(sheetHtmlDoc);
				writer.WriteLine("<div data-sheet-name=\"" + sheet.Name + "\" class=\"sheet-div\" style=\"display: " + style + ";\">");
				// Only the body's inner HTML is kept, so each sheet's own head is dropped.
				writer.WriteLine(sheetHtmlDoc.DocumentNode.SelectSingleNode("//body").InnerHtml);
				writer.WriteLine("</div>");
				firstSheet = false;
			}
		}

		private static void WriteSheetButtons(List<SheetInfo> sheets, StreamWriter writer)
		{
			var first = true;
			foreach (var sheet in sheets)
			{
				// The first button is marked selected, matching the sheet that starts visible.
				var style = first ? "sheet-selector-btn selected-sheet-btn" : "sheet-selector-btn";
				writer.WriteLine("<div data-sheet-name=\"" + sheet.Name + "\" class=\"" + style + "\">" + sheet.Name + "</div>");
				first = false;
			}
		}

		private static string GetFirstSheetDirection(string folder, List<SheetInfo> sheets)
		{
			if (sheets == null || !sheets.Any())
			{
				return "LTR";
			}
			var sheetHtml = File.ReadAllText(Path.Combine(folder, "preview_files", sheets[0].HtmlPath));
			var sheetHtmlDoc = new HtmlDocument();
			sheetHtmlDoc.LoadHtml(sheetHtml);
			// Reads dir from the first sheet's root html element, defaulting to LTR and
			// uppercasing it, so "rtl" becomes "RTL"; an empty sheet list also gives LTR.
			return sheetHtmlDoc.DocumentNode.SelectSingleNode("html").GetAttributeValue("dir", "LTR").ToUpper();
		}

		private class SheetInfo
		{
			public string Name { get; set; }
			public string HtmlPath { get; set; }
		}
	}
}
