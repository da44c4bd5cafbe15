using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Provides methods for drawing items for specific columns in the data list.
	/// </summary>
	public interface IDataListCellRenderer
	{
		/// <summary>
		/// Draws a cell for the given column.
		/// </summary>
		/// <param name="list">The DataList.</param>
		/// <param name="row">The DataListRow.</param>
		/// <param name="column">The DataListColumn.</param>
		/// <param name="g">The Graphics object.</param>
		/// <param name="region">The region to draw in.</param>
		/// <param name="data">The cell data to draw.</param>
		void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle region, object data);

		/// <summary>
		/// Gets the tooltip text that the DataList should
		/// show for a given row and column.
		/// </summary>
		/// <param name="row">The data list row.</param>
		/// <param name="column">The column inside the row.</param>
		/// <returns>The tooltip text to show, or null if the renderer does not provide tooltips.</returns>
		string GetToolTipText(DataListRow row, DataListColumn column);

		/// <summary>
		///  Gets the displayed text for the specified item and column
		/// </summary>
		string GetText(DataListRow row, DataListColumn column);

		/// <summary>
		///  Gets the displayed text for the specified group
		/// </summary>
		string GetGroupText(DataListGroup group, DataListColumn column, object data);

		/// <summary>
		/// Measures a cell so the list can size columns or rows to their content.
		/// </summary>
		Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, object data);

		/// <summary>
		/// Fills the region with the given color.
		/// </summary>
		void ColorCell(Color color, Graphics g, Rectangle region);
	}

	public interface ICellImageProvider
	{
		/// <summary>
		/// Two out values, one image and one icon, for the cell.
		/// </summary>
		void GetImage(IDataListRow row, object data, out Image image, out Icon icon);
	}

	public interface ICellDataFormatter
	{
		string FormatData(object data);
	}

	public interface ICellDataParser
	{
		/// <summary>
		/// Turns edited text into a value of the requested type.
		/// </summary>
		object ParseInput(System.Type requestedType, string text);
	}

	public interface IGroupDataFormatter
	{
		/// <summary>
		/// Produces the text shown for a whole group.
		/// </summary>
		string FormatData(DataListGroup group);
	}
}
