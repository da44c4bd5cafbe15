namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Tells the view to refresh
    /// </summary>
    public class RefreshFilesViewServiceEvent
    {
    }
}
