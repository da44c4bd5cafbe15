namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Interface for rows in a Data List control.
	/// </summary>
	public interface IDataListRow
	{
		/// <summary>
		/// The data object this row shows.
		/// </summary>
		object Item
		{
			get;
		}
	}

	public interface IDataListRowFilter
	{
		/// <summary>
		/// Returning false leaves the row out of the shown list.
		/// </summary>
		bool Check(DataListRow row);
	}

	public interface IDataListRowFormatter
	{
		/// <summary>
		/// Per row font and colors, in place of the list defaults.
		/// </summary>
		System.Drawing.Font GetFont(DataListRow row);

		System.Drawing.Color GetBackColor(DataListRow row);

		System.Drawing.Color GetForeColor(DataListRow row);
	}
}
