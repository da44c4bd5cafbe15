namespace Garletor.Platform.Interfaces.CommandBars
{
    /// <summary>
    /// What a user's customization did to a ribbon item.
    /// </summary>
    public enum CustomizationType
    {
        Add,
        Remove,
        Renamed,
        AddOrShow,
        RemoveOrHide,
        DeleteItem,
        InsertItem,
        Hidden,
        Shown,
        Hide,
        Show,
        Clear,
        Import
    }
}
