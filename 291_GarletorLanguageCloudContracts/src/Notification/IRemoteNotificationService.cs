using Garletor.LanguageCloud.Contracts.Profile;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Notification;
/// <summary>
/// Proxy for calls to the remote notification services.
/// </summary>
public interface IRemoteNotificationService
{
    /// <summary>
    /// Sets the default notifications.
    /// </summary>
    /// <param name="userProfile">The user profile.</param>
    /// <returns></returns>
    GenericResponse SetDefaultNotifications(UserProfile userProfile);
}
