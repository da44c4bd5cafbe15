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
    /// with the translation.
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
                Assert.Contains("Quarterly report", units.Where(unit => !unit.IsStructure).Select(unit => Text(unit.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("report.pptx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Contains("QUARTERLY REPORT", PresentationFile.SlideParagraphTexts(written));
            }
        }

        private static string Text(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IAbstractMarkupDataContainer inner ? Text(inner) : string.Empty));
    }
}
