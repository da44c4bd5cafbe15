namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// One of the updates the data list runs once a batch of changes has ended.
    /// </summary>
    internal delegate void UpdateDelegate();
}
