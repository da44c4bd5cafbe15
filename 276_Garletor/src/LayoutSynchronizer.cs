using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

/// <summary>
/// Keeps the rows of the layouts it knows level: a row is as high as the highest of the rows with its number,
/// and when a row's content height changes the other layouts put their rows in place again.
/// </summary>
internal class LayoutSynchronizer : ILayoutSynchronizer
{
    private readonly Dictionary<ISynchronizableLayout, Dictionary<int, ISynchronizableCell>> _Cells = new Dictionary<ISynchronizableLayout, Dictionary<int, ISynchronizableCell>>();
    private readonly HashSet<ISynchronizableLayout> _Rebuilding = new HashSet<ISynchronizableLayout>();

    /// <summary>
    /// True while a layout is rebuilding its rows; other layouts' heights are not handed to it meanwhile.
    /// </summary>
    public bool IsSynchronizationSuspended
    {
        get { return _Rebuilding.Count > 0; }
    }

    public void RegisterCell(ISynchronizableCell cell, ISynchronizableLayout layout)
    {
        CellsOf(layout)[cell.Row.RowNumber] = cell;
    }

    public void UnregisterCell(ISynchronizableCell cell, ISynchronizableLayout layout)
    {
        CellsOf(layout).Remove(cell.Row.RowNumber);
    }

    public void UnregisterAll(ISynchronizableLayout layout)
    {
        CellsOf(layout).Clear();
    }

    public void NotifyStructureChanging(ISynchronizableLayout layout)
    {
        _Rebuilding.Add(layout);
    }

    public void NotifyLayoutCompleted(ISynchronizableLayout layout)
    {
        _Rebuilding.Remove(layout);
    }

    /// <summary>
    /// A row's content height changed: each other layout whose row of that number is now lower than the
    /// highest is told its new height.
    /// </summary>
    public void CellHeightChanged(ISynchronizableCell cell, int newHeight, ISynchronizableLayout layout)
    {
        int rowNumber = cell.Row.RowNumber;
        int height = Math.Max(newHeight, GetRowHeight(cell, layout));
        foreach (KeyValuePair<ISynchronizableLayout, Dictionary<int, ISynchronizableCell>> other in _Cells)
        {
            ISynchronizableCell otherCell;
            if (other.Key != layout && !_Rebuilding.Contains(other.Key) && other.Value.TryGetValue(rowNumber, out otherCell))
            {
                other.Key.ChangeRowHeight(otherCell, height);
            }
        }
    }

    /// <summary>
    /// The height of the highest content of the rows with the cell's number.
    /// </summary>
    public int GetRowHeight(ISynchronizableCell cell, ISynchronizableLayout layout)
    {
        int rowNumber = cell.Row.RowNumber;
        int height = cell.ContentHeight;
        foreach (Dictionary<int, ISynchronizableCell> cells in _Cells.Values)
        {
            ISynchronizableCell other;
            if (cells.TryGetValue(rowNumber, out other))
            {
                height = Math.Max(height, other.ContentHeight);
            }
        }
        return height;
    }

    private Dictionary<int, ISynchronizableCell> CellsOf(ISynchronizableLayout layout)
    {
        Dictionary<int, ISynchronizableCell> cells;
        if (!_Cells.TryGetValue(layout, out cells))
        {
            cells = new Dictionary<int, ISynchronizableCell>();
            _Cells[layout] = cells;
        }
        return cells;
    }
}
