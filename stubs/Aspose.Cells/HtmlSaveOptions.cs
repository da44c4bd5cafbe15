// Stand-in for Aspose.Cells' HtmlSaveOptions: how a workbook is written as HTML (see Workbook). Images and
// charts are not written by the stand-in, so ExportImagesAsBase64 changes nothing; the folder is always
// created.
namespace Aspose.Cells
{
    public class HtmlSaveOptions : SaveOptions
    {
        public HtmlSaveOptions()
        {
            SaveFormat = SaveFormat.Html;
        }

        public bool ExportImagesAsBase64 { get; set; }

        public bool ExportSingleTab { get; set; }

        public bool IsExportComments { get; set; }

        public bool CreateDirectory { get; set; }

        public bool ExportHiddenWorksheet { get; set; } = true;

        public HtmlHiddenRowDisplayType HiddenRowDisplayType { get; set; }

        public HtmlHiddenColDisplayType HiddenColDisplayType { get; set; }

        public bool ExportGridLines { get; set; }
    }
}
