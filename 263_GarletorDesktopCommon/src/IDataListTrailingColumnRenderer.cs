using System.Drawing;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Provides methods for drawing the trailing last column within the data list header.
	/// </summary>
	/// <seealso cref="DataList"/>
	public interface IDataListTrailingColumnRenderer
	{
		/// <summary>
		/// Draws the header for the trailing (empty) column
		/// </summary>
		void DrawHeader(DataList list, Graphics g, Rectangle region,
			int nativeOffset);
	}
}
