/*
 * Two option sets for a preview: four view modes, and six zoom modes that mix fixed percentages
 * with fit-to-width and fit-to-page.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview
{
    public enum ViewMode
    {
        Normal,
        PrintView,
        OutlineView,
        ReadingView
    }

    public enum ZoomMode
    {
        Percent25,
        Percent50,
        Percent75,
        Percent100,
        FullWidth,
        FullPage
    }
}
