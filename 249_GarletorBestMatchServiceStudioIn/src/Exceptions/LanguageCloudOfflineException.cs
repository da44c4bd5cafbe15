namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions
{
    /// <summary>
    /// The cloud service could not be reached: the program is offline.
    /// </summary>
    public class LanguageCloudOfflineException : LanguageCloudException
    {
        public LanguageCloudOfflineException(string message) : base(Constants.Offline, string.Empty, message)
        {
        }
    }
}
