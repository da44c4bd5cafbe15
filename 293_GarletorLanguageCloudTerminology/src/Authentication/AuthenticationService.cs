/*
 * Keeps track of whether the user is signed in to the cloud and builds termbase page addresses.
 * EnsureValidSession asks the sign-in service and stores the time of each success, and
 * EnsureValidSessionWithElapsingTime trusts that time for a fixed interval. A change in sign-in
 * status clears the stored time, loads the new user's settings and raises UserChanged.
 * GetTermbaseLoadingUrl leaves the termbase and tenant placeholders in place, and
 * OpenTerminologyAppInTranslationToolkit fills them in before opening the page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.LanguageCloud.TerminologyProvider.Util;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.LanguageCloud.TerminologyProvider.Authentication;

/// <summary>
/// Signs in through the program's cloud sign-in service (which shows its sign-in dialog when no saved
/// sign-in holds) and makes the addresses of the cloud's termbase pages for the signed-in account.
/// </summary>
public class AuthenticationService : IAuthenticationService
{
	private const string TermbasePage = "terminology/termbases/{termbaseId}";
	private const string TermbaseIdFormat = "{termbaseId}";
	private const string TenantIdFormat = "{tenantId}";
	/// <summary>
	/// How long a successful check is trusted without asking the service again.
	/// </summary>
	private static readonly TimeSpan SessionCheckInterval = TimeSpan.FromMinutes(5);

	private readonly IPersistenceService _persistenceService;
	private readonly ILanguageCloudService _languageCloudService;
	private readonly ILanguageCloudUriHelper _uriHelper;
	private readonly ILogger<AuthenticationService> _logger;
	/// <summary>
	/// The time of the last successful check, in UTC; it is null before any check, after a failed
	/// one, and after a sign-in change.
	/// </summary>
	private DateTime? _lastValidSession;

	public AuthenticationService(IPersistenceService persistenceService, ILanguageCloudService languageCloudService,
		ILanguageCloudUriHelper uriHelper, ILogger<AuthenticationService> logger, IProjectManagementService projectManagementService)
	{
		_persistenceService = persistenceService;
		_languageCloudService = languageCloudService;
		_uriHelper = uriHelper;
		_logger = logger;
		_languageCloudService.LoginStatusChanged += OnLoginStatusChanged;
	}

	public event EventHandler UserChanged;

	public string UserName => _languageCloudService.UserName;

	public bool EnsureValidSession()
	{
		// The dialog is requested only when the user is not already signed in.
		var isLoggedIn = _languageCloudService.IsLoggedIn() ||
		                 _languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = true });
		// A failure clears the time so that the next timed check asks again.
		_lastValidSession = isLoggedIn ? DateTime.UtcNow : null;
		if (!isLoggedIn)
		{
			_logger.LogWarning(_languageCloudService.LastError, "No user is signed in to the cloud");
		}

		return isLoggedIn;
	}

	public bool EnsureValidSessionWithElapsingTime()
	{
		// Example: a check that succeeded 4 minutes ago returns true at once, while one 5 or more
		// minutes old goes through EnsureValidSession.
		if (_lastValidSession.HasValue && DateTime.UtcNow - _lastValidSession.Value < SessionCheckInterval)
		{
			return true;
		}

		return EnsureValidSession();
	}

	public bool IsLoggedIn()
	{
		return _languageCloudService.IsLoggedIn();
	}

	public string GetTermbaseLoadingUrl(Dictionary<string, string> parameters)
	{
		// The account placeholder is appended to the localized page address, and both placeholders
		// stay for the caller to fill in.
		var url = _uriHelper.GetLocalizedWebpage(TermbasePage) + "&accountId=" + TenantIdFormat;
		var hashParameters = UrlBuilder.BuildParameters(parameters, "&");
		// The built parameters follow a '#'; when there are none, no '#' is added.
		return string.IsNullOrEmpty(hashParameters) ? url : url + "#" + hashParameters;
	}

	public void OpenTerminologyAppInTranslationToolkit(string termbaseId, string ownerId, Dictionary<string, string> parameters)
	{
		// Both placeholders are replaced, and the address is opened through the shell, which hands
		// it to the system's handler.
		var url = GetTermbaseLoadingUrl(parameters).Replace(TermbaseIdFormat, termbaseId).Replace(TenantIdFormat, ownerId);
		Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
	}

	/// <summary>
	/// The settings of the user now signed in become the ones in use before the listeners hear of it.
	/// </summary>
	private void OnLoginStatusChanged(object sender, EventArgs e)
	{
		// Clearing the time makes the next timed check ask the service about the new user.
		_lastValidSession = null;
		var userName = _languageCloudService.UserName;
		// The user's saved settings are used, or new ones carrying just the user name when nothing
		// was saved.
		SettingsStorage.Instance.SetProviderSettings(_persistenceService.Load(userName) ?? new ProviderSettings { User = userName });
		UserChanged?.Invoke(this, EventArgs.Empty);
	}
}
