namespace Garletor.TranslationStudio.LanguageCloud.Services
{
    /// <summary>
    /// Keeps the push notification hub connection and the subscriptions of the local cloud projects in step with the
    /// sign-in; it starts when it is made (the module resolves it when the studio starts).
    /// </summary>
    public interface ISignalRSynchronizationService
    {
    }
}
