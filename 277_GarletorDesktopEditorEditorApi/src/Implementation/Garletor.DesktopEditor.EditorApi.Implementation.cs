using System.Drawing;

namespace Garletor.DesktopEditor.EditorApi.Implementation;

/// <summary>
/// Encapsulates the raising of row significant events
/// </summary>
public interface IRowEventSource
{
    /// <summary>
    /// Tells the event source to raise the OnHighlightChanged event
    /// </summary>
    /// <param name="args">Event arguments</param>
    void OnHighlightChanged(RowChangedEventArgs args);

    /// <summary>
    /// Tells the event source to raise the OnRowBackColorChanged event
    /// </summary>
    /// <param name="args">Event arguments</param>
    void OnRowBackColorChanged(RowChangedEventArgs args);
}

/// <summary>
/// Returns the bounds of a custom column's cell for a row number, so layout code can get cell sizes
/// without holding row objects.
/// </summary>
public delegate Rectangle RowSizeAccessor(ICustomColumn column, int rowNumber);
