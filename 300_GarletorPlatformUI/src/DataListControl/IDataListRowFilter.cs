namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Interface for row filters which can be used to filter out rows from the DataList.
    /// Mulitple IDataListRowFilters may be used in conjunction and the rules require
    /// AND logic; ie. If three filters are registered and set then the filters are checked
    /// "Row1.Filter1 && Row1.Filter2 && Row1.Filter3" and a row is only shown if all filters pass.
    /// </summary>
    public interface IDataListRowFilter
    {
        /// <summary>
        /// Checks whether a row shall be displayed in the DataList
        /// </summary>
        /// <param name="row">The row to check</param>
        /// <returns>"true" if the row passes the check and "false" if the row should not be shown</returns>
        bool Check(DataListRow row);
    }
}
