namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// The sender is typed object here, unlike the other DataList handlers, which receive DataList.
    /// </summary>
    public delegate void DataListRestoringStateEventHandler(
        object sender,
        DataList.RestoringStateEventArgs restoringStateEventArgs);
}
