/*
 * Relays login changes from the language cloud service as a parameterless CredentialsChanged
 * event. Sign-in state and access token are read live from that service on every access, and
 * CommunityToken is only a slot that other code sets. Start subscribes and Stop unsubscribes.
 */
using System.Net.Http;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.EventHandlers;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;
using Garletor.Desktop.IntegrationApi.Notifications.Events;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service;

public class CredentialsProvider : ICredentialsProvider
{
	public CredentialsProvider(ILanguageCloudService languageCloudService)
	{
		LanguageCloudService = languageCloudService;
	}

	public event CredentialsChangedEventHandler CredentialsChanged;

	public CommunityToken CommunityToken { get; set; }
	/// <summary>
	/// Computed on each read and never cached, so it always reflects the service's current login
	/// state.
	/// </summary>
	public bool IsUserSignedIn => LanguageCloudService.IsLoggedIn();

	public ILanguageCloudService LanguageCloudService { get; }

	public string LanguageCloudToken => LanguageCloudService.AccessToken;

	public void Start(StudioWindowCreatedNotificationEvent obj)
	{
		// Removing the handler before adding it keeps repeated Start calls from attaching it
		// twice. A double attachment would raise CredentialsChanged twice for one login change.
		LanguageCloudService.LoginStatusChanged -= LanguageCloudCredential_LoginStatusChanged;
		LanguageCloudService.LoginStatusChanged += LanguageCloudCredential_LoginStatusChanged;
	}

	public void Stop()
	{
		LanguageCloudService.LoginStatusChanged -= LanguageCloudCredential_LoginStatusChanged;
	}

	private void LanguageCloudCredential_LoginStatusChanged(object sender, LoginEventArgs e)
	{
		// Sender and LoginEventArgs are dropped. Subscribers must re-read IsUserSignedIn or
		// LanguageCloudToken. With no subscribers, nothing is raised.
		CredentialsChanged?.Invoke();
	}
}
