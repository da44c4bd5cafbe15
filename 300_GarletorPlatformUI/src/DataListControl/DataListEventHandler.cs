namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// The only argument is the DataList raising the event.
    /// </summary>
    public delegate void DataListEventHandler(DataList sender);
}
