using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.UI;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    /// <summary>
    /// The subscription notifier of the program's headless API use: no window shows notifications there, so the
    /// message goes to the log, with the account it is about.
    /// </summary>
    public class SubscriptionNotifierApi : ISubscriptionNotifier
    {
        private readonly ILogger<SubscriptionNotifierApi> _logger;

        public SubscriptionNotifierApi(ILogger<SubscriptionNotifierApi> logger)
        {
            _logger = logger;
        }

        public void Show(NotificationMessages notificationMessage, IApiContext apiContext)
        {
            var message = SubscriptionNotifier.GetMessage(notificationMessage);
            if (message != null)
            {
                _logger.LogWarning("{0} ({1})", message, apiContext?.SelectedTenantId);
            }
        }
    }
}
