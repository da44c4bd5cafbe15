/*
 * Builds and inspects small .xlsx packages for the filter tests with the Open XML SDK. Create and
 * CreateWithInlineStringAndHeader each write a new one-sheet workbook. AddTableWithTotalsRow,
 * AddThreadedComments and AddCameraTool open such a file for editing and attach a part to its
 * single worksheet. After the SDK has closed the package, they rewrite the sheet relationship
 * targets through RelativeTargets. The reading helpers open a file read-only; OddHeader,
 * TotalsRowFormula, ThreadedCommentTexts and CameraToolCellRange use Single, so they throw unless
 * the workbook has exactly one worksheet and one matching element.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// Makes a small workbook as Excel writes one (a styles part, a shared string table and one
    /// sheet whose text cells refer to it, beside a number cell, or one whose text is an inline
    /// string and whose pages have a header), gives its sheet a table, a comment thread or a
    /// camera tool picture, and reads back the texts of its cells in order.
    /// </summary>
    internal static class WorkbookFile
    {
        /// <summary>
        /// The texts become shared strings in rows 1 to n, each cell storing its string's index,
        /// and the number goes in the row after them. For two texts, A1 and A2 hold 0 and 1, and A3
        /// holds the number.
        /// </summary>
        public static void Create(string path, string sheetName, double number, params string[] texts)
        {
            using (var document = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                // The sheet's Id must match the relationship id the worksheet part is added with
                // below, "rId1", or the sheet would refer to no part.
                workbookPart.Workbook = new Workbook(new Sheets(new Sheet { Name = sheetName, SheetId = 1U, Id = "rId1" }));

                var worksheetPart = workbookPart.AddNewPart<WorksheetPart>("rId1");
                var stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>("rId2");
                var sharedStringsPart = workbookPart.AddNewPart<SharedStringTablePart>("rId3");

                // A minimal stylesheet with one font, two fills, one empty border, and one cell
                // style format, cell format and cell style, each referring to index 0 of the
                // lists. Each Count matches its number of children.
                stylesPart.Stylesheet = new Stylesheet(
                    new Fonts(new Font(new FontSize { Val = 11 }, new FontName { Val = "Calibri" })) { Count = 1U },
                    new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }),
                        new Fill(new PatternFill { PatternType = PatternValues.Gray125 })) { Count = 2U },
                    new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder())) { Count = 1U },
                    new CellStyleFormats(new CellFormat { NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U }) { Count = 1U },
                    new CellFormats(new CellFormat { NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U, FormatId = 0U }) { Count = 1U },
                    new CellStyles(new CellStyle { Name = "Normal", FormatId = 0U, BuiltinId = 0U }) { Count = 1U });

                // Count and UniqueCount both equal the number of texts. Repeated texts are still
                // stored as separate items, so each cell gets its own index.
                sharedStringsPart.SharedStringTable = new SharedStringTable(texts.Select(text => new SharedStringItem(new Text(text))))
                {
                    Count = (uint)texts.Length,
                    UniqueCount = (uint)texts.Length
                };

                var sheetData = new SheetData();
                for (var index = 0; index < texts.Length; index++)
                {
                    // The cell value is the shared string index, not the text.
                    sheetData.Append(new Row(new Cell { CellReference = "A" + (index + 1), DataType = CellValues.SharedString, CellValue = new CellValue(index.ToString()) })
                    {
                        RowIndex = (uint)(index + 1)
                    });
                }

                // With no DataType, the cell's value is read as a number.
                sheetData.Append(new Row(new Cell { CellReference = "A" + (texts.Length + 1), CellValue = new CellValue(number) })
                {
                    RowIndex = (uint)(texts.Length + 1)
                });
                worksheetPart.Worksheet = new Worksheet(sheetData);
                // Only the workbook is saved here; the other parts are written when the document
                // is disposed at the end of the using block, with the SDK's default auto-save.
                workbookPart.Workbook.Save();
            }
        }

        /// <summary>
        /// Writes one sheet named Sheet1 with A1 as an inline string and an odd-page header holding
        /// the given text. No shared string table or styles part is created.
        /// </summary>
        public static void CreateWithInlineStringAndHeader(string path, string inlineText, string oddHeader)
        {
            using (var document = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook(new Sheets(new Sheet { Name = "Sheet1", SheetId = 1U, Id = "rId1" }));
                workbookPart.AddNewPart<WorksheetPart>("rId1").Worksheet = new Worksheet(
                    new SheetData(new Row(new Cell { CellReference = "A1", DataType = CellValues.InlineString, InlineString = new InlineString(new Text(inlineText)) }) { RowIndex = 1U }),
                    new HeaderFooter(new OddHeader(oddHeader)));
                workbookPart.Workbook.Save();
            }
        }

        public static string OddHeader(string path)
        {
            using (var document = SpreadsheetDocument.Open(path, false))
            {
                return document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<OddHeader>().Single().Text;
            }
        }

        /// <summary>
        /// The text of each cell of the sheets, in order: a shared string's text, an inline
        /// string's text or the cell's value.
        /// </summary>
        public static List<string> CellTexts(string path)
        {
            using (var document = SpreadsheetDocument.Open(path, false))
            {
                var workbookPart = document.WorkbookPart;
                // This is null when the workbook has no shared string table, as with the
                // inline-string workbook; only shared string cells index into it.
                var sharedStrings = workbookPart.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(item => item.InnerText).ToList();
                // Cells are taken sheet by sheet in document order. For a workbook from Create,
                // the result is the texts followed by the number cell's stored value.
                return workbookPart.WorksheetParts
                    .SelectMany(worksheetPart => worksheetPart.Worksheet.Descendants<Cell>())
                    .Select(cell => cell.DataType?.Value == CellValues.SharedString ? sharedStrings[int.Parse(cell.CellValue.Text)]
                        : cell.DataType?.Value == CellValues.InlineString ? cell.InlineString.InnerText
                        : cell.CellValue?.Text)
                    .ToList();
            }
        }

        private const string ThreadedCommentsNamespace = "http://schemas.microsoft.com/office/spreadsheetml/2018/threadedcomments";

        /// <summary>
        /// Makes the first column of the sheet a table whose header is its first cell, with a
        /// totals row under the given number of rows whose formula names the column.
        /// </summary>
        public static void AddTableWithTotalsRow(string path, string column, int rows)
        {
            // The table spans the header, the data rows and the totals row. With rows = 3, the
            // auto filter covers A1:A3 and the table covers A1:A4, with the totals in row 4.
            using (var document = SpreadsheetDocument.Open(path, true))
            {
                var worksheetPart = document.WorkbookPart.WorksheetParts.Single();
                worksheetPart.AddNewPart<TableDefinitionPart>("rId9").Table = new Table(
                    new AutoFilter { Reference = "A1:A" + rows },
                    new TableColumns(new TableColumn(new TotalsRowFormula("SUBTOTAL(109,[" + column + "])")) { Id = 1U, Name = column, TotalsRowFunction = TotalsRowFunctionValues.Custom }) { Count = 1U },
                    new TableStyleInfo { Name = "TableStyleMedium2", ShowRowStripes = true })
                {
                    Id = 1U, Name = "Table1", DisplayName = "Table1", Reference = "A1:A" + (rows + 1), TotalsRowCount = 1U
                };
                // The sheet lists the table part by the same relationship id, rId9, that the part
                // was added with.
                worksheetPart.Worksheet.Append(new TableParts(new TablePart { Id = "rId9" }) { Count = 1U });
            }

            // This runs after the using block, so the package is closed and written before its zip
            // entries are rewritten.
            RelativeTargets(path);
        }

        /// <summary>
        /// Gives the sheet's first cell a thread of comments by one person, in the parts and
        /// namespaces Excel writes for them.
        /// </summary>
        public static void AddThreadedComments(string path, params string[] texts)
        {
            // The same person id ties the person list entry to every comment's personId.
            const string person = "{6A1F2C3D-0000-4000-8000-000000000001}";
            using (var document = SpreadsheetDocument.Open(path, true))
            {
                // The person list is a workbook-level part, while the comment thread belongs to
                // the single worksheet.
                Feed(document.WorkbookPart.AddNewPart<WorkbookPersonPart>(), "<personList xmlns=\"" + ThreadedCommentsNamespace + "\"><person displayName=\"Ann\" id=\"" + person + "\" userId=\"Ann\" providerId=\"None\"/></personList>");
                Feed(document.WorkbookPart.WorksheetParts.Single().AddNewPart<WorksheetThreadedCommentsPart>(),
                    "<ThreadedComments xmlns=\"" + ThreadedCommentsNamespace + "\" xmlns:x=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">"
                    + string.Concat(texts.Select((text, index) => "<threadedComment ref=\"A1\" dT=\"2024-01-01T10:00:0" + index + ".00\" personId=\"" + person
                        + "\" id=\"{6A1F2C3D-0000-4000-8000-00000000010" + index + "}\"" + (index == 0 ? "" : " parentId=\"{6A1F2C3D-0000-4000-8000-000000000100}\"") + "><text>" + text + "</text></threadedComment>"))
                    + "</ThreadedComments>");
            }

            RelativeTargets(path);
        }

        private const string CameraToolNamespace = "http://schemas.microsoft.com/office/drawing/2010/main";

        /// <summary>
        /// Gives the sheet a drawing with a camera tool picture, as Excel writes one, showing the
        /// given cell range.
        /// </summary>
        public static void AddCameraTool(string path, string cellRange)
        {
            using (var document = SpreadsheetDocument.Open(path, true))
            {
                var worksheetPart = document.WorkbookPart.WorksheetParts.Single();
                // The drawing holds one picture anchored at zero-based column 2, row 0. Its blip
                // has no image, and the camera tool extension carries the cell range, inserted as
                // raw attribute text.
                Feed(worksheetPart.AddNewPart<DrawingsPart>("rId8"),
                    "<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">"
                    + "<xdr:oneCellAnchor><xdr:from><xdr:col>2</xdr:col><xdr:colOff>0</xdr:colOff><xdr:row>0</xdr:row><xdr:rowOff>0</xdr:rowOff></xdr:from><xdr:ext cx=\"1219200\" cy=\"381000\"/>"
                    + "<xdr:pic><xdr:nvPicPr><xdr:cNvPr id=\"2\" name=\"Picture 1\"/><xdr:cNvPicPr><a:picLocks noChangeAspect=\"1\"/>"
                    + "<a:extLst><a:ext uri=\"{84589F7E-364E-4C9E-8A38-B11213B215E9}\"><a14:cameraTool xmlns:a14=\"" + CameraToolNamespace + "\" cellRange=\"" + cellRange + "\" spid=\"_x0000_s1025\"/></a:ext></a:extLst>"
                    + "</xdr:cNvPicPr></xdr:nvPicPr><xdr:blipFill><a:blip/><a:stretch><a:fillRect/></a:stretch></xdr:blipFill>"
                    + "<xdr:spPr><a:xfrm><a:off x=\"1219200\" y=\"0\"/><a:ext cx=\"1219200\" cy=\"381000\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></xdr:spPr></xdr:pic>"
                    + "<xdr:clientData/></xdr:oneCellAnchor></xdr:wsDr>");
                // The worksheet's drawing element refers to the part by rId8, the id it was added
                // with.
                worksheetPart.Worksheet.Append(new Drawing { Id = "rId8" });
            }

            RelativeTargets(path);
        }

        public static string CameraToolCellRange(string path)
        {
            using (var document = SpreadsheetDocument.Open(path, false))
            using (var stream = document.WorkbookPart.WorksheetParts.Single().DrawingsPart.GetStream())
            {
                // Loads the drawing part's XML directly and returns the cellRange attribute of its
                // one cameraTool element in the camera tool namespace.
                return XDocument.Load(stream).Descendants(XName.Get("cameraTool", CameraToolNamespace)).Single().Attribute("cellRange").Value;
            }
        }

        public static string TotalsRowFormula(string path)
        {
            using (var document = SpreadsheetDocument.Open(path, false))
            {
                return document.WorkbookPart.WorksheetParts.Single().TableDefinitionParts.Single().Table.Descendants<TotalsRowFormula>().Single().Text;
            }
        }

        public static List<string> ThreadedCommentTexts(string path)
        {
            using (var document = SpreadsheetDocument.Open(path, false))
            using (var stream = document.WorkbookPart.WorksheetParts.Single().WorksheetThreadedCommentsParts.Single().GetStream())
            {
                // Returns the text of each threadedComment in document order, which is the order
                // AddThreadedComments wrote them in.
                return XDocument.Load(stream).Descendants(XName.Get("text", ThreadedCommentsNamespace)).Select(text => text.Value).ToList();
            }
        }

        private static void Feed(OpenXmlPart part, string xml)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                // FeedData replaces the part's content with the UTF-8 bytes of the given string.
                part.FeedData(stream);
            }
        }

        /// <summary>
        /// Excel names a sheet's parts relative to the sheet ("../tables/table1.xml"), where the
        /// Open XML SDK writes them from the package root.
        /// </summary>
        private static void RelativeTargets(string path)
        {
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Update))
            {
                // Every relationship file under xl/worksheets/_rels/ is rewritten. ToList takes a
                // snapshot of the entries first, because deleting and creating entries changes the
                // archive's entry collection during the loop.
                foreach (var rels in zip.Entries.Where(entry => entry.FullName.StartsWith("xl/worksheets/_rels/")).ToList())
                {
                    string xml;
                    using (var reader = new StreamReader(rels.Open()))
                    {
                        xml = reader.ReadToEnd();
                    }

                    // Deleting and re-creating the entry replaces its whole content. Writing over
                    // the old stream would leave trailing bytes, since each replacement makes the
                    // text one character shorter.
                    rels.Delete();
                    using (var writer = new StreamWriter(zip.CreateEntry(rels.FullName).Open()))
                    {
                        // Only targets starting with /xl/ change. For example,
                        // /xl/tables/table1.xml becomes ../tables/table1.xml, which resolves from
                        // xl/worksheets/ to the same part.
                        writer.Write(xml.Replace("Target=\"/xl/", "Target=\"../"));
                    }
                }
            }
        }

        public static List<string> SheetNames(string path)
        {
            using (var document = SpreadsheetDocument.Open(path, false))
            {
                // Returns the sheet names in the order the workbook lists them.
                return document.WorkbookPart.Workbook.Descendants<Sheet>().Select(sheet => sheet.Name.Value).ToList();
            }
        }
    }
}
