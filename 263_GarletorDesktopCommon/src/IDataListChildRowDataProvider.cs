namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Consider checking child row data instead of the parents.
	/// </summary>
	public interface IDataListChildRowDataProvider
	{
		/// <summary>
		/// When true, the child row data is checked instead of the parent's.
		/// </summary>
		bool ShouldCheckChildRowData(DataListRow row);

		object GetChildRowData(DataListRow row);
	}
}
