namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// This flag needs to be added to the cell editor since not all cell editors use
    /// all of the non abstract functions defined in IDataListCellEditor. This flag
    /// will allow the DataList to call the functions the cell editor wants instead of
    /// blanket calling all of them.
    /// </summary>
    public enum EditAction
    {
        /// <summary>
        /// Members take implicit values 0 and 1, so an unset field means Click.
        /// </summary>
        Click,
        DoubleClick
    }
}
