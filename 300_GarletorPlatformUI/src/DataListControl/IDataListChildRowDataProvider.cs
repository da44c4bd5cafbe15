

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// ShouldCheckChildRowData lets the list skip GetChildRowData. A null result from
    /// GetChildRowData means the row's data is unsuitable for child rows.
    /// </summary>
    public interface IDataListChildRowDataProvider
    {
        /// <summary>
        /// Returns whether the underlying data is suitable for a child row
        /// </summary>
        /// <returns>Whether the underlying data is suitable for a child row</returns>
        bool ShouldCheckChildRowData(DataListRow row);

        /// <summary>
        /// Retrieves the data for the child rows
        /// </summary>
        /// <returns>The data for the child row if appropriate. null if the data is not appropriate</returns>
        object GetChildRowData(DataListRow row);
    }
}
