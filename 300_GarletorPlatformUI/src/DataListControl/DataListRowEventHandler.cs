namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Passes both the list and the row the event concerns.
    /// </summary>
    public delegate void DataListRowEventHandler(DataList sender, DataListRow row);
}
