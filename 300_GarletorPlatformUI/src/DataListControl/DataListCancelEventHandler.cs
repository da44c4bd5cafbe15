namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// All handlers share the same cancel variable, so each one sees what earlier handlers left.
    /// Setting it true cancels.
    /// </summary>
    public delegate void DataListCancelEventHandler(DataList sender, ref bool cancel);
}
