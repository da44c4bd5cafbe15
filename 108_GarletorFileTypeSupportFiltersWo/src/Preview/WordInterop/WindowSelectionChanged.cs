/*
 * Two callback shapes: one receives a Selection, and the other takes no arguments.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public delegate void WindowSelectionChangeHandler( Selection selection );
    public delegate void WindowSelectionChanged();
}
