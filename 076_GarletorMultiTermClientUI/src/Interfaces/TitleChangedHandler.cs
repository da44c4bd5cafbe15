namespace Garletor.MultiTerm.Client.UI.Interfaces
{
    /// <summary>
    /// Handler for the TitleChanged event.
    /// </summary>
    public delegate void TitleChangedHandler(string newTitle);
}
