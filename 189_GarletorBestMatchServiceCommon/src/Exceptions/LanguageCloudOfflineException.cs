/*
 * LanguageCloudException whose code is Constants.Offline and whose error message is always empty.
 */
using Garletor.BestMatchService.Common.DelegatingHandlers;

namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudOfflineException : LanguageCloudException
    {
        public LanguageCloudOfflineException(string message) : base(Constants.Offline, string.Empty, message)
        {
        }
    }
}
