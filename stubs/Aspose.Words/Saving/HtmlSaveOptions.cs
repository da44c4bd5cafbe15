// Stand-in for Aspose.Words' HtmlSaveOptions. The stand-in writes one self-contained HTML file of the
// document's paragraphs in the given encoding; the other options are kept as set.
using System.Text;

namespace Aspose.Words.Saving
{
    public class HtmlSaveOptions : SaveOptions
    {
        public HtmlSaveOptions()
        {
            SaveFormat = SaveFormat.Html;
            Encoding = Encoding.UTF8;
        }

        public CssStyleSheetType CssStyleSheetType { get; set; }

        public bool ExportImagesAsBase64 { get; set; }

        public bool ExportFontsAsBase64 { get; set; }

        public bool PrettyFormat { get; set; }

        public Encoding Encoding { get; set; }

        public bool ExportPageSetup { get; set; }

        public bool ExportPageMargins { get; set; }

        public bool ExportRoundtripInformation { get; set; }
    }
}
