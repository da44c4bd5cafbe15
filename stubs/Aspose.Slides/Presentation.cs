// Stand-in for Aspose.Slides' Presentation: loads a PowerPoint Open XML presentation (.pptx/.ppsx/.potx) and
// saves it as another PowerPoint Open XML type (all content kept; DocumentFormat.OpenXml changes its type) or
// as one HTML file of the slides' text, with the speaker notes when asked. Binary PowerPoint files (.ppt) can
// be neither read nor written by the stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Aspose.Slides.Export;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;

namespace Aspose.Slides
{
    public class Presentation : IDisposable
    {
        private readonly byte[] _content;

        /// <summary>
        /// Anything that is not PowerPoint Open XML fails here with NotSupportedException, though
        /// an IOException from the read passes through unchanged; Aspose.Slides also loads binary
        /// .ppt files.
        /// </summary>
        public Presentation(string fileName)
        {
            _content = File.ReadAllBytes(fileName);
            try
            {
                using (PresentationDocument.Open(new MemoryStream(_content), false))
                {
                }
            }
            catch (Exception e) when (!(e is IOException))
            {
                throw new NotSupportedException("The Aspose.Slides stand-in reads PowerPoint Open XML presentations only.", e);
            }
        }

        public void Save(string fileName, SaveFormat format)
        {
            Save(fileName, format, null);
        }

        public void Save(string fileName, SaveFormat format, ISaveOptions options)
        {
            switch (format)
            {
                case SaveFormat.Pptx:
                    SaveAs(fileName, PresentationDocumentType.Presentation);
                    break;
                case SaveFormat.Ppsx:
                    SaveAs(fileName, PresentationDocumentType.Slideshow);
                    break;
                case SaveFormat.Potx:
                    SaveAs(fileName, PresentationDocumentType.Template);
                    break;
                case SaveFormat.Ppt:
                case SaveFormat.Pps:
                case SaveFormat.Pot:
                    throw new NotSupportedException("The Aspose.Slides stand-in writes no binary PowerPoint files.");
                default:
                    // In this stub, HTML holds only each slide's nonempty text paragraphs, with no
                    // shapes, pictures or layout, whereas Aspose.Slides renders the slides
                    // themselves.
                    File.WriteAllText(fileName, ToHtml(options as HtmlOptions ?? new HtmlOptions()), Encoding.UTF8);
                    break;
            }
        }

        /// <summary>
        /// This stub releases nothing here, and because the file's bytes stay in memory, Save still
        /// works after Dispose; Aspose.Slides frees the presentation's resources here.
        /// </summary>
        public void Dispose()
        {
        }

        private void SaveAs(string fileName, PresentationDocumentType type)
        {
            using (var stream = new MemoryStream())
            {
                stream.Write(_content, 0, _content.Length);
                using (var document = PresentationDocument.Open(stream, true))
                {
                    if (document.DocumentType != type)
                    {
                        document.ChangeDocumentType(type);
                    }
                }
                File.WriteAllBytes(fileName, stream.ToArray());
            }
        }

        private string ToHtml(HtmlOptions options)
        {
            var formatter = options.HtmlFormatter ?? HtmlFormatter.CreateDocumentFormatter(string.Empty, false);
            var withNotes = options.NotesCommentsLayouting.NotesPosition != NotesPositions.None;
            var html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            html.AppendLine("<meta charset=\"utf-8\" />");
            html.AppendLine("<style>" + formatter.Css + "</style>");
            html.AppendLine("</head>");
            html.AppendLine("<body>");
            using (var document = PresentationDocument.Open(new MemoryStream(_content), false))
            {
                var presentationPart = document.PresentationPart;
                var slideIds = presentationPart?.Presentation?.SlideIdList?.Elements<DocumentFormat.OpenXml.Presentation.SlideId>()
                    ?? Enumerable.Empty<DocumentFormat.OpenXml.Presentation.SlideId>();
                var number = 0;
                foreach (var slideId in slideIds)
                {
                    var slidePart = (SlidePart)presentationPart.GetPartById(slideId.RelationshipId);
                    number++;
                    html.AppendLine("<div class=\"slide\" id=\"slide-" + number + "\">");
                    var paragraphs = Paragraphs(slidePart.Slide);
                    if (formatter.ShowSlideTitle && paragraphs.Count > 0)
                    {
                        html.AppendLine("<h2>" + WebUtility.HtmlEncode(paragraphs[0]) + "</h2>");
                    }
                    foreach (var paragraph in paragraphs)
                    {
                        html.AppendLine("<p>" + WebUtility.HtmlEncode(paragraph) + "</p>");
                    }
                    if (withNotes && slidePart.NotesSlidePart != null)
                    {
                        html.AppendLine("<div class=\"notes\">");
                        foreach (var paragraph in Paragraphs(slidePart.NotesSlidePart.NotesSlide))
                        {
                            html.AppendLine("<p>" + WebUtility.HtmlEncode(paragraph) + "</p>");
                        }
                        html.AppendLine("</div>");
                    }
                    html.AppendLine("</div>");
                }
            }
            html.AppendLine("</body>");
            html.AppendLine("</html>");
            return html.ToString();
        }

        private static List<string> Paragraphs(DocumentFormat.OpenXml.OpenXmlElement root)
        {
            if (root == null)
            {
                return new List<string>();
            }
            return root.Descendants<A.Paragraph>()
                .Select(p => string.Concat(p.Descendants<A.Text>().Select(t => t.Text)))
                .Where(text => text.Length > 0)
                .ToList();
        }
    }
}
