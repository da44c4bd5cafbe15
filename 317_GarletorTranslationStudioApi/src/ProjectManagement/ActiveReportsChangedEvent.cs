namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Event raised when selected reports has changed.
    /// </summary>
    public class ActiveReportsChangedEvent
    {
    }
}
