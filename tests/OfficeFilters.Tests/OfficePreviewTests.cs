using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.FileTypeSupport.Framework;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// The PowerPoint and Excel file types' previews, as the file type manager's definitions hand them out: each is
    /// built by its file type's builder and stops at the component licence check of its HTML conversion, as no
    /// licence ships.
    /// </summary>
    public class OfficePreviewTests
    {
        [Fact]
        public void ThePowerPointPreviewStopsAtTheComponentLicence()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("report.pptx");
                PresentationFile.Create(file, "Quarterly report", "Sales grew", " in the north");

                var stop = Assert.Throws<InvalidOperationException>(() => Preview(roundTrip, "PresentationML v. 1").Transform(file, roundTrip.Path("report.html")));
                Assert.Contains("MicrosoftOffice.Preview.AsposeLicenser.LoadLicense", stop.StackTrace);
                Assert.Contains("PptxToHtmlConverter.Convert", stop.StackTrace);
            }
        }

        [Fact]
        public void TheExcelPreviewStopsAtTheComponentLicence()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("prices.xlsx");
                WorkbookFile.Create(file, "Prices", 12.5, "Apples");

                var stop = Assert.Throws<InvalidOperationException>(() => Preview(roundTrip, "SpreadsheetML v. 1").Transform(file, roundTrip.Path("prices.html")));
                Assert.Contains("MicrosoftOffice.Preview.AsposeLicenser.LoadLicense", stop.StackTrace);
                Assert.Contains("XlsxToHtmlConverter.ConvertWithAspose", stop.StackTrace);
            }
        }

        private static IFileTypePreviewComponent Preview(FilterRoundTrip roundTrip, string fileTypeId)
        {
            var builder = (IFileTypePreviewComponentsAware)roundTrip.Manager.FindFileTypeDefinition(new FileTypeDefinitionId(fileTypeId)).ComponentBuilder;
            return builder.BuildFileTypePreviewComponent(builder.GetFileTypePreviewComponentIds().Single());
        }
    }
}
