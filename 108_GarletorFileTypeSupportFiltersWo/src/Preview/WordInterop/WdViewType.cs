/*
 * Seven view types numbered 0 to 6. The default zero is wdMasterView, not wdNormalView.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public enum WdViewType
    {
        wdMasterView = 0,
        wdNormalView = 1,
        wdOutlineView = 2,
        wdPrintPreview = 3,
        wdPrintView = 4,
        wdReadingView = 5,
        wdWebView = 6
    }
}
