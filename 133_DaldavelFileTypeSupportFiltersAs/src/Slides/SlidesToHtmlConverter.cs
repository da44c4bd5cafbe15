/*
 * Saves a presentation as a single HTML file with Aspose.Slides, drawing slides as responsive SVG
 * and placing each slide's notes in full beneath it only when includeNotes is true. The static
 * constructor sets the Slides license before the first conversion.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;

using Aspose.Slides;
using Aspose.Slides.Export;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Slides
{
    public static class SlidesToHtmlConverter
    {
        static SlidesToHtmlConverter()
        {
            SlidesLicenser.LoadLicense();
        }

        public static void Convert(string presentationInputFilePath, string outputHtmlFilePath, bool includeNotes)
        {
            using (Presentation presentation = new Presentation(presentationInputFilePath))
            {
                HtmlOptions htmlOptions = new HtmlOptions
                {
                    SvgResponsiveLayout = true,
                    HtmlFormatter = HtmlFormatter.CreateDocumentFormatter("", false),
                    NotesCommentsLayouting = { NotesPosition = includeNotes ? NotesPositions.BottomFull : NotesPositions.None }
                };

                // The using block disposes the presentation once saving finishes.
                presentation.Save(outputHtmlFilePath, SaveFormat.Html, htmlOptions);
            }
        }
    }
}
