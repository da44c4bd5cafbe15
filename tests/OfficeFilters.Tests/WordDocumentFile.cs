using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// Makes a small Word document (a styles part and a body of paragraphs, the second with a bold
    /// run), and reads back the texts of its body's paragraphs.
    /// </summary>
    internal static class WordDocumentFile
    {
        public static void Create(string path, string title, string boldRun, string plainRun)
        {
            using (var document = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var mainPart = document.AddMainDocumentPart();
                var stylesPart = mainPart.AddNewPart<StyleDefinitionsPart>();
                stylesPart.Styles = new Styles(new Style(new StyleName { Val = "Normal" }) { Type = StyleValues.Paragraph, StyleId = "Normal", Default = true });
                mainPart.Document = new Document(new Body(
                    new Paragraph(new Run(new Text(title))),
                    new Paragraph(
                        new Run(new RunProperties(new Bold()), new Text(boldRun)),
                        new Run(new Text(plainRun) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }))));
                mainPart.Document.Save();
            }
        }

        /// <summary>A document of one paragraph: text, then a date picker showing the date as typed (US English).</summary>
        public static void CreateWithDatePicker(string path, string text, string date) =>
            CreateWithBody(path, new Paragraph(
                new Run(new Text(text) { Space = SpaceProcessingModeValues.Preserve }),
                new SdtRun(
                    new SdtProperties(new SdtId { Val = 1 }, new SdtContentDate(new DateFormat { Val = "M/d/yyyy" }, new LanguageId { Val = "en-US" })),
                    new SdtContentRun(new Run(new Text(date))))));

        /// <summary>A document of one paragraph: the text, where there is one, then a drop-down list of the items showing one of them.</summary>
        public static void CreateWithDropDownList(string path, string text, string shown, params string[] items)
        {
            var paragraph = new Paragraph();
            if (text.Length > 0)
            {
                paragraph.Append(new Run(new Text(text) { Space = SpaceProcessingModeValues.Preserve }));
            }
            paragraph.Append(new SdtRun(
                new SdtProperties(new SdtId { Val = 1 }, new SdtContentDropDownList(items.Select(item => new ListItem { DisplayText = item, Value = item }))),
                new SdtContentRun(new Run(new Text(shown)))));
            CreateWithBody(path, paragraph);
        }

        /// <summary>
        /// A document of one paragraph: the text, then a complex field (begin, the instruction, separate,
        /// a run of its result, end).
        /// </summary>
        public static void CreateWithField(string path, string text, string instruction, string result) =>
            CreateWithBody(path, new Paragraph(
                new Run(new Text(text) { Space = SpaceProcessingModeValues.Preserve }),
                new Run(new FieldChar { FieldCharType = FieldCharValues.Begin }),
                new Run(new FieldCode(instruction) { Space = SpaceProcessingModeValues.Preserve }),
                new Run(new FieldChar { FieldCharType = FieldCharValues.Separate }),
                new Run(new Text(result)),
                new Run(new FieldChar { FieldCharType = FieldCharValues.End })));

        /// <summary>The text each inline content control of the body shows.</summary>
        public static List<string> ContentControlTexts(string path)
        {
            using (var document = WordprocessingDocument.Open(path, false))
            {
                return document.MainDocumentPart.Document.Body.Descendants<SdtContentRun>()
                    .Select(TextOf)
                    .ToList();
            }
        }

        /// <summary>The display texts of the list items of the body's drop-down lists.</summary>
        public static List<string> ListItemTexts(string path)
        {
            using (var document = WordprocessingDocument.Open(path, false))
            {
                return document.MainDocumentPart.Document.Body.Descendants<ListItem>().Select(item => item.DisplayText.Value).ToList();
            }
        }

        /// <summary>A document whose body holds one rich-text content control around one paragraph of the text.</summary>
        public static void CreateWithBlockControl(string path, string text) =>
            CreateWithBody(path, new SdtBlock(
                new SdtProperties(new SdtId { Val = 3 }),
                new SdtContentBlock(new Paragraph(new Run(new Text(text))))));

        /// <summary>A document whose body holds a table of one cell of the text, with the caption in its table properties.</summary>
        public static void CreateWithTable(string path, string caption, string cellText) =>
            CreateWithBody(path, new Table(
                new TableProperties(new TableWidth { Width = "0", Type = TableWidthUnitValues.Auto }, new TableCaption { Val = caption }),
                new TableGrid(new GridColumn { Width = "2000" }),
                new TableRow(new TableCell(new Paragraph(new Run(new Text(cellText)))))));

        /// <summary>A document whose main part is only a body of the element (no styles part).</summary>
        private static void CreateWithBody(string path, OpenXmlElement bodyElement)
        {
            using (var document = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                var mainPart = document.AddMainDocumentPart();
                mainPart.Document = new Document(new Body(bodyElement));
                mainPart.Document.Save();
            }
        }

        /// <summary>The texts of the paragraphs inside the body's block content controls.</summary>
        public static List<string> BlockControlParagraphTexts(string path)
        {
            using (var document = WordprocessingDocument.Open(path, false))
            {
                return document.MainDocumentPart.Document.Body.Elements<SdtBlock>()
                    .SelectMany(control => control.Descendants<Paragraph>())
                    .Select(TextOf)
                    .ToList();
            }
        }

        /// <summary>The main part's markup as written.</summary>
        public static string DocumentXml(string path)
        {
            using (var document = WordprocessingDocument.Open(path, false))
            using (var reader = new System.IO.StreamReader(document.MainDocumentPart.GetStream()))
            {
                return reader.ReadToEnd();
            }
        }

        public static List<string> ParagraphTexts(string path)
        {
            using (var document = WordprocessingDocument.Open(path, false))
            {
                return document.MainDocumentPart.Document.Body.Elements<Paragraph>()
                    .Select(TextOf)
                    .ToList();
            }
        }

        private static string TextOf(OpenXmlElement element) => string.Concat(element.Descendants<Text>().Select(text => text.Text));
    }
}
