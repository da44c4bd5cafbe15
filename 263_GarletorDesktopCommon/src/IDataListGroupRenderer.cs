using System.Drawing;

namespace Garletor.Desktop.Common
{
	/// <summary>
	///  Interface for the custom group renderer used in a data list
	/// </summary>
	public interface IDataListGroupRenderer
	{
		void DrawGroup(DataList list, DataListGroup group, Graphics g, Rectangle region, bool pressed);

		/// <summary>
		/// Bounds of the group button, used for hit testing.
		/// </summary>
		Rectangle ButtonBounds { get; }
	}
}
