/*
 * Callback types for window selection changes, one with the Selection and one without.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint2003.PowerPointInterop
{
    public delegate void WindowSelectionChanged();
    public delegate void WindowSelectionChangeHandler(Selection selection);
}
