using System.Drawing;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Flags may be combined, such as MouseDown with MouseOver.
	/// </summary>
	[System.Flags]
	public enum HeaderContextFlags
	{
		None = 0x00,
		MouseDown = 0x01,
		MouseOver = 0x02
	}

	/// <summary>
	/// Provides methods for drawing the columns within the data list header.
	/// </summary>
	/// <seealso cref="DataList"/>
	public interface IDataListHeaderRenderer
	{
		/// <summary>
		/// Draws the header for a particular column.
		/// </summary>
		/// <param name="list">The DataList.</param>
		/// <param name="column">The DataListColumn to draw.</param>
		/// <param name="g">The Graphics object.</param>
		/// <param name="region">The region to draw in.</param>
		/// <param name="data">The cell data to draw.</param>
		/// <param name="flags">The HeaderContextFlags determining context of the draw.</param>
		/// <param name="nativeOffset">When drawing trailing columns, the offset that has to be taken into account.</param>
		void DrawHeader(DataList list, DataListColumn column, Graphics g,
			Rectangle region, object data,
			HeaderContextFlags flags, int nativeOffset);

		/// <summary>
		/// Preferred header width for one column, used when sizing it.
		/// </summary>
		int GetPreferredHeaderWidth(DataList list, Graphics g, DataListColumn column, object data);

		/// <summary>
		/// When true, the header is redrawn as the mouse moves over it.
		/// </summary>
		bool HoverRedraw { get; }
	}
}
