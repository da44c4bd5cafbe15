/*
 * Exposes the push-notification sync configuration section to consumers.
 */
using MideLix.PushNotificationProvider.Config;

namespace Garletor.TranslationStudio.LanguageCloud.Config
{
    public interface ISyncConfigurationLocator
    {
        ISyncConfigurationSection SyncSection { get; }
    }
}
