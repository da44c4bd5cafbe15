/*
 * Page-fit settings numbered 0 to 3, and a default-initialized value is wdPageFitBestFit.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public enum WdPageFit
    {
        wdPageFitBestFit = 0,
        wdPageFitFullPage = 1,
        wdPageFitNone = 2,
        wdPageFitTextFit = 3
    }
}
