/*
 * Converts an ODT file to a single self-contained HTML file with Aspose.Words after loading the
 * license. CSS is inlined, images and fonts are embedded as Base64, and page setup and margins are
 * exported.
 */
using Aspose.Words;
using Aspose.Words.Saving;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Common;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odt
{
    internal static class OdtToHtmlConverter
    {
        public static void Convert(string odtInputFilePath, string outputHtmlFilePath)
        {
            AsposeLicenser.LoadLicense();

            var options = new HtmlSaveOptions
            {
                SaveFormat = SaveFormat.Html,
                CssStyleSheetType = CssStyleSheetType.Inline,
                ExportImagesAsBase64 = true,
                ExportFontsAsBase64 = true,
                PrettyFormat = true,
                Encoding = Encoding.UTF8,
                ExportPageSetup = true,
                ExportPageMargins = true,
                ExportRoundtripInformation = false,
            };

            var document = new Document(odtInputFilePath);
            // Merging adjacent runs with identical formatting before saving cuts the number of
            // separate text spans written into the HTML.
            document.JoinRunsWithSameFormatting();
            document.Save(outputHtmlFilePath, options);
        }
    }
}
