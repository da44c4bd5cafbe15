namespace Garletor.Platform.UI.DataListControl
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
}
