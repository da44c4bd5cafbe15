// Stand-in for Aspose.Pdf's Document: opens a PDF file and saves it as a Word document. The text of each page is
// read through PdfPig and split into blocks in reading order (its layout analysis); the Word document, written through
// DocumentFormat.OpenXml, has a paragraph of each block's text, and each page after the first starts on a new page.
// Text only: pictures, tables, fonts and layout are not carried over, and pages without a text layer give nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.PageSegmenter;
using UglyToad.PdfPig.DocumentLayoutAnalysis.ReadingOrderDetector;
using UglyToad.PdfPig.DocumentLayoutAnalysis.WordExtractor;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Pdf
{
    public class Document : IDisposable
    {
        private readonly List<List<string>> _pages = new List<List<string>>();

        public Document(string filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }
            using (var pdf = PdfDocument.Open(filename))
            {
                foreach (var page in pdf.GetPages())
                {
                    var words = page.GetWords(NearestNeighbourWordExtractor.Instance).ToList();
                    var blocks = DocstrumBoundingBoxes.Instance.GetBlocks(words);
                    _pages.Add(UnsupervisedReadingOrderDetector.Instance.Get(blocks)
                        .OrderBy(block => block.ReadingOrder)
                        .Select(block => string.Join(" ", block.TextLines.Select(line => line.Text)))
                        .ToList());
                }
            }
        }

        public void Save(string outputFileName, SaveFormat format)
        {
            if (format != SaveFormat.DocX)
            {
                throw new ArgumentOutOfRangeException(nameof(format), format, "The document can be saved as a Word document only.");
            }
            using (var document = WordprocessingDocument.Create(outputFileName, WordprocessingDocumentType.Document))
            {
                var mainPart = document.AddMainDocumentPart();
                var body = new W.Body();
                for (var pageIndex = 0; pageIndex < _pages.Count; pageIndex++)
                {
                    var first = true;
                    foreach (var text in _pages[pageIndex])
                    {
                        var paragraph = new W.Paragraph();
                        if (first && pageIndex > 0)
                        {
                            paragraph.AppendChild(new W.ParagraphProperties(new W.PageBreakBefore()));
                        }
                        paragraph.AppendChild(new W.Run(new W.Text(text) { Space = SpaceProcessingModeValues.Preserve }));
                        body.AppendChild(paragraph);
                        first = false;
                    }
                }
                mainPart.Document = new W.Document(body);
                mainPart.Document.Save();
            }
        }

        public void Dispose()
        {
            _pages.Clear();
        }
    }
}
