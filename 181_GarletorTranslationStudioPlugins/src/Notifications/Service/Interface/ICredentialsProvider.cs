/*
 * Contract for credential state and its change notification, which the notifications services
 * share.
 */
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.EventHandlers;
using Garletor.Desktop.IntegrationApi.Notifications.Events;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface;

public interface ICredentialsProvider
{
	CommunityToken CommunityToken { get; set; }
	bool IsUserSignedIn { get; }
	string LanguageCloudToken { get; }
	/// <summary>
	/// The null default lets callers start listening without a window-created event.
	/// </summary>
	void Start(StudioWindowCreatedNotificationEvent obj = null);
	void Stop();

	event CredentialsChangedEventHandler CredentialsChanged;
}
