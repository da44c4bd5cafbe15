using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// A presentation through the file type manager over the plug-ins: the PowerPoint file type is
    /// offered for it, its slide texts become segments, and the presentation written back opens
    /// with the translation, its bold run still bold.
    /// </summary>
    public class PowerPointFileTypeTests
    {
        [Fact]
        public void APresentationIsOfferedToThePowerPointFilterAndComesBackTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("report.pptx");
                PresentationFile.Create(file, "Quarterly report", "Sales grew", " in the north");

                Assert.Equal("PresentationML v. 1", roundTrip.OfferedFileType(file));
                var units = roundTrip.ToBilingual(file, roundTrip.Path("report.pptx.sdlxliff"));
                var texts = units.Where(unit => !unit.IsStructure).Select(unit => Text(unit.Source)).ToList();
                Assert.Contains("Quarterly report", texts);
                Assert.Contains("Sales grew in the north", texts);

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("report.pptx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var writtenTexts = PresentationFile.SlideParagraphTexts(written);
                Assert.Contains("QUARTERLY REPORT", writtenTexts);
                Assert.Contains("SALES GREW IN THE NORTH", writtenTexts);
                Assert.Equal(new[] { "SALES GREW" }, PresentationFile.BoldRunTexts(written));
            }
        }

        [Fact]
        public void A_slide_id_with_content_of_its_own_records_its_slide_once()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("report.pptx");
                PresentationFile.Create(file, "Quarterly report", "Sales grew", " in the north", slideIdWithExtensions: true);

                var units = roundTrip.ToBilingual(file, roundTrip.Path("report.pptx.sdlxliff"));
                var texts = units.Where(unit => !unit.IsStructure).Select(unit => Text(unit.Source)).ToList();
                Assert.Equal(1, texts.Count(text => text == "Quarterly report"));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("report.pptx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Contains("QUARTERLY REPORT", PresentationFile.SlideParagraphTexts(written));
            }
        }

        [Fact]
        public void Each_paragraph_of_a_hidden_table_gets_one_paragraph_properties_element_before_its_runs()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("report.pptx");
                PresentationFile.Create(file, "Quarterly report", "Sales grew", " in the north");
                PresentationFile.AddHiddenTable(file, new[] { "North", " region" }, new[] { "South", " region" });

                roundTrip.ToBilingual(file, roundTrip.Path("report.pptx.sdlxliff"));
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("report.pptx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));

                var paragraphs = PresentationFile.TableParagraphChildren(written);
                Assert.Equal(2, paragraphs.Count);
                Assert.All(paragraphs, children => Assert.Equal(new[] { "pPr", "r", "r" }, children));
            }
        }

        [Fact]
        public void A_slide_with_a_picture_without_a_hyperlink_is_extracted_and_written_back()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("report.pptx");
                PresentationFile.Create(file, "Quarterly report", "Sales grew", " in the north");
                PresentationFile.AddPicture(file);

                roundTrip.ToBilingual(file, roundTrip.Path("report.pptx.sdlxliff"));
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("report.pptx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Contains("SALES GREW IN THE NORTH", PresentationFile.SlideParagraphTexts(written));
            }
        }

        private static string Text(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IAbstractMarkupDataContainer inner ? Text(inner) : string.Empty));
    }
}
