using System.Drawing;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// GetPreferredCellSize measures with the same list, row, column and data that DrawCell
    /// receives. Keep the two consistent, or the content is clipped or padded.
    /// </summary>
    public interface IDataListCellRenderer
    {
        void DrawCell(
            DataList list,
            DataListRow row,
            DataListColumn column,
            Graphics g,
            Rectangle region,
            object data);
        string GetToolTipText(DataListRow row, DataListColumn column);
        string GetText(DataListRow row, DataListColumn column);
        string GetGroupText(DataListGroup group, DataListColumn column, object data);
        Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, object data);
        void ColorCell(Color color, Graphics g, Rectangle region);
    }
}
