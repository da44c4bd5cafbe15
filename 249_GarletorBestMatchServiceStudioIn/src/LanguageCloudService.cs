/*
 * Manages a user's sign-in to the cloud service and keeps it usable: it restores saved
 * credentials, checks them against the global API and loads the user's accounts, selects a working
 * account and sets its regional endpoints, refreshes the access token on a timer, and signs out.
 * The entry point is EnsureLoggedIn, which runs InitializeApiContextAsync on the joinable task
 * factory and falls back to a login dialog. Credential data, the shared API context and the
 * credential store are kept in step by hand: most token changes are written to all three. A
 * one-minute timer, armed once a working account is set, calls ForceRefreshAsync until application
 * stop disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.AccountUsers;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.RemoteUser;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.CloudUiClient;
using Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.Interfaces.UI;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.GlobalRegions;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
	internal class LanguageCloudService:ILanguageCloudService
	{
		public LanguageCloudService(IApiClientBuilder apiClientBuilder, ILanguageCloudCalReleaseManager calReleaseManager,  IApiContext apiContext, 
			IJoinableTaskFactory joinableTaskFactory, IDisplayService displayService, INetworkConnectivity networkConnectivity, 
			ICredentialStorage credentialStore, ILogger<LanguageCloudService> log, IEventAggregator eventAggregator, ILanguageCloudUriHelper uriHelper)
		{
			_calReleaseManager = calReleaseManager;
			_apiClientBuilder = apiClientBuilder;
			ApiContext = apiContext;
			_joinableTaskFactory = joinableTaskFactory;
			_displayService = displayService;
			_networkConnectivity = networkConnectivity;
			_log = log;
			_credentialStore = credentialStore;
			_loginSemaphore = new SemaphoreSlim(initialCount: 1, maxCount: 1);
			// Created disabled; SetWorkingAccount arms it and the handler re-arms itself, so it
			// acts as a one-shot timer that repeats every 60 seconds.
			_refreshAccessTokenTimer = new Timer(RefreshAccessTokenHandler, null, Timeout.Infinite, Timeout.Infinite); // timer based on credential.AccessExpirationDateTime
			// On shutdown the timer is disposed and the sessions of the signed-in tenants are
			// released.
			eventAggregator.GetEvent<OnApplicationStopEvent>().Subscribe(OnApplicationStop);
			_uriHelper = uriHelper;
			_credentialData = new CredentialData();

		}
		
		public event EventHandler LoggingOut;
		public event EventHandler<LoginEventArgs> LoginStatusChanged;
		
		public string AccountName => _credentialData.AccountName ?? string.Empty;

		public IList<IAccount> Accounts { get; private set; }
		public IApiContext ApiContext { get; }

		public string AccessToken => ApiContext.AccessToken;

		private bool IsAccountLoggedIn
		{
			get
			{
				// When the machine is not online, the account counts as logged in without checking
				// tokens or extra-auth, so offline work can go on.
				if (_networkConnectivity.Status != ConnectivityStatus.Online)
				{
					return true;
				}

				return SelectedAccount is not null && NeedsExtraAuth() == ExtraAuth.None;
			}
		}

		public Exception LastError { get; set; }

		public IAccount SelectedAccount
		{
			get
			{
				var accounts = Accounts;
				// Matches the credential's tenant id against the loaded accounts; SingleOrDefault
				// throws if two accounts share that id, and null is returned before accounts are
				// loaded.
				return accounts == null ? null : accounts.SingleOrDefault(a => a.Id == _credentialData.SelectedTenantId);
			}
		}
		public string UserName => _credentialData.UserName ?? string.Empty;

		public bool EnsureLoggedIn(LoginInformation loginInformation) 
		{
			try
			{
				// Blocks the caller until the async login finishes; any exception is logged, kept
				// in LastError and turned into false.
				return _joinableTaskFactory.Run((async () => await InitializeApiContextAsync(loginInformation)));
			}
			catch (LanguageCloudException lex)
			{
				_log.LogError(lex, $"Error initializing Cloud API context. Error code: {lex.ErrorCode}. {lex.ErrorMessage}");
				LastError = lex;
			}
			catch (StudioOfflineException ex)
			{
				_log.LogError(ex, $"Error initializing Cloud API context. Studio offline: {ex.ConnectivityStatus}.");
				LastError = ex;
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error initializing Cloud API context");
				LastError = ex;
			}

			return false;
		}

		public async Task<bool> HasValidConnectionAsync()
		{
			// A cached successful check skips the network; otherwise the stored tokens are
			// validated, which may also refresh them and reload Accounts.
			return _hasConnection || await ValidateLoginWithAccessTokenAsync(_credentialData).ConfigureAwait(false);
		}

		public bool IsCredentialValid()
		{
			return _credentialData != null && !string.IsNullOrEmpty(_credentialData.AccessToken);
		}

		public bool IsLoggedIn()
		{
			return IsCredentialValid() && IsAccountLoggedIn;
		}
		
		public ExtraAuth NeedsExtraAuth()
		{
			// Callers must have a selected account; without one this throws instead of returning a
			// value.
			if (SelectedAccount == null) throw new ArgumentNullException(nameof(SelectedAccount));
			var token = JwtConverter.ToCloudJwt(_credentialData.AccessToken);

			// A token issued through a different identity provider connection than the account
			// requires needs an IdP sign-in; otherwise an account with the "mfa" scope needs a
			// token carrying MFA.
			if (!token.ConnectionId.Equals(SelectedAccount.IdpConnectionId)) return ExtraAuth.Idp;
			if (SelectedAccount.Scopes.Contains("mfa") && !token.HasMfa) return ExtraAuth.Mfa;

			return ExtraAuth.None;
		}

		public async Task<bool> LogoutAsync()
		{
			try
			{
				try
				{
					// Subscribers get a chance to act before anything is torn down; their failures
					// never stop the logout.
					LoggingOut?.Invoke(this, EventArgs.Empty);
				}
				catch (Exception ex)
				{
					_log.LogError(ex, "Error performing pre-logout actions");
				}

				try
				{
					// Every tenant holding a license plus the selected tenant (added in
					// ReleaseSessionAsync) get their sessions released before the tokens are
					// revoked.
					var workingAccountIds = _calReleaseManager.GetAllCals()?.Select(s => s.TenantId)?.ToList();
					await ReleaseSessionAsync(CancellationToken.None, workingAccountIds).ConfigureAwait(false);

					if (!string.IsNullOrEmpty(ApiContext.RefreshToken))
					{
						IAuthenticationClient authenticationClient = _apiClientBuilder.CreateConfigurator().WithBaseUrl(ApiContext.UrlAuth0).WithCal(false).GetClient<IAuthenticationClient, AuthenticationClient>();
						await authenticationClient.RevokeRefreshTokenAsync(ApiContext.RefreshToken, ApiContext.ClientId).ConfigureAwait(false);
						_log.LogInformation("Revoked RefreshToken");
					}

					var cloudUiClient = _apiClientBuilder.CreateConfigurator().WithBaseUrl(ApiContext.UrlRegionalApiUi).GetClient<ICloudUiClient, CloudUiClient>();
					if (cloudUiClient != null)
					{
						await cloudUiClient.LogoutAsync().ConfigureAwait(false);
					}
				}
				catch (Exception ex)
				{
					_log.LogError(ex, "Error performing online logout calls");
					LastError = ex;
				}
				finally
				{
					try
					{
						// Runs even when the online calls fail, so cached translation resources
						// never outlive the session.
						ApiContext.TranslationResourcesCache.Clear();
					}
					catch (Exception ex)
					{
						_log.LogError(ex, "Error clearing TR-Cache");
						LastError = ex;
					}
				}

				// Local state is cleared whether or not the online logout succeeded; false is
				// returned only if this local clean-up itself throws.
				_apiClientBuilder.Reset();
				_credentialStore.Clear();
				_credentialData.Clear();
				ApiContext.ClearLogin();

				OnLoginStatusChanged();
				_hasConnection = false;

				return true;
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error at cloud sign-out");
				LastError = ex;
				return false;
			}
		}

		public async Task<bool> RefreshAccessTokenAsync()
		{
			try
			{
				var client = _apiClientBuilder.CreateConfigurator().WithBaseUrl(ApiContext.UrlAuth0).WithCal(false).GetClient<IAuthenticationClient, AuthenticationClient>();
				// Uses the stored refresh token and client id against the auth endpoint; the new
				// access token and its expiry go into the API context, the credential data and the
				// store.
				var response = await client.RefreshAccessTokenAsync(ApiContext.RefreshToken, ApiContext.ClientId).ConfigureAwait(false);

				ApiContext.AccessToken = response.AccessToken;
				_credentialData.AccessToken = response.AccessToken;
				var cloudToken = JwtConverter.ToCloudJwt(_credentialData.AccessToken);
				_credentialData.AccessExpirationDateTime = cloudToken.ExpirationDate;
				_credentialStore.Persist(_credentialData);

				return true;
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error refreshing access token");
				// A failed refresh wipes the saved credentials, so the next EnsureLoggedIn finds
				// no token and shows the login dialog if asked to.
				_credentialData?.Clear();
				_credentialStore.Clear();
				return false;
			}
		}

		public async Task RefreshSessionAsync()
		{
			// Nothing to refresh until a working account has been set.
			if (string.IsNullOrEmpty(ApiContext.SelectedTenantId))
			{
				return;
			}

			await RefreshAccessTokenAsync().ConfigureAwait(false);

			var apiClient = _apiClientBuilder.BuildDefault<IRemoteUserClient, RemoteUserClient>();
			// After a token refresh the selected tenant is set again as the working account on the
			// remote user service.
			await apiClient.SetWorkingAccountAsync(ApiContext.SelectedTenantId).ConfigureAwait(false);
		}

		public void ResetApiClientBuilder()
		{
			_apiClientBuilder.Reset();
		}

		public async Task SetAccountAsync(IAccount account, CancellationToken cancellationToken)
		{
			// The choice is recorded before the early exits, so SelectedAccount reflects it even
			// when no switch happens.
			_credentialData.SelectedTenantId = account.Id;
			_credentialData.AccountName = account.Name;

			// Choosing the account that is already active and logged in is a no-op.
			if (account.Id == ApiContext.SelectedTenantId && ApiContext.HasAccountLoggedIn)
			{
				return;
			}

			if (cancellationToken.IsCancellationRequested)
			{
				return;
			}

			// The previous tenant's session is released before the new tenant becomes the working
			// account.
			await ReleaseSessionAsync(cancellationToken).ConfigureAwait(false);

			if (cancellationToken.IsCancellationRequested)
			{
				return;
			}

			SetWorkingAccount(account.Id);

			// Regions are matched by region code; if none matches, the regional URLs keep their
			// previous values.
			var region = ApiContext.Regions.FirstOrDefault(r => r.RegionCode.Equals(account.RegionCode));
            if (region != null)
            {
                ApiContext.UrlRegionalApi = _uriHelper.EnforceScheme(region.Endpoints.ApiEndpoint);
                ApiContext.UrlRegionalApiUi = _uriHelper.EnforceScheme(region.Endpoints.UiEndpoint);
                ApiContext.UrlPushNotifications = _uriHelper.EnforceScheme(region.Endpoints.StudioNotificationEndpoint);
            }
            
			// Only the call's side effect matters here; the returned user is unused and any
			// failure is logged, not thrown.
			await EnsureFederationAsync(cancellationToken).ConfigureAwait(false);

			_log.LogInformation("Cloud Account set: " + account.Name + " - " + account.Id);
			OnLoginStatusChanged();
		}

		public async Task<bool> IsIpRestrictedAsync()
		{
			try
			{
				// Not logged in counts as not restricted; any error other than
				// IpRestrictedException is logged and also yields false.
				if (!IsLoggedIn())
				{
					return false;
				}

				var client = _apiClientBuilder.BuildDefault<IAccountUsersService, AccountUsersService>();
				await client.GetActiveAccountUserAsync().ConfigureAwait(false);
			}
			catch (IpRestrictedException iex)
			{
				_log.LogWarning(iex, "IP restricted");
				return true;
			}
			catch (Exception ex)
			{
				_log.LogWarning(ex, "Failed to verify IP restriction");
			}

			return false;
		}

		private async Task EnsureFederationAsync(CancellationToken cancellationToken)
		{
			try
			{
				var accountUserClient = _apiClientBuilder.BuildDefault<IAccountUsersService, AccountUsersService>();
				var myUser = await accountUserClient.GetActiveAccountUserAsync(null, cancellationToken).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error ensuring federated access");
			}
		}

		private void OnLoginStatusChanged()
		{
			try
			{
				_log.LogInformation("CloudLoginStatusChanged START");
				// Handler exceptions are caught so a failing subscriber cannot break login or
				// logout, though later handlers may be skipped.
				LoginStatusChanged?.Invoke(this, new LoginEventArgs());
				_log.LogInformation("CloudLoginStatusChanged END");
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error while executing CloudLoginStatusChanged handlers. Some handlers may not have been executed.");
			}
		}

		private async Task<bool> EnsureValidConnectionWithAccessTokenAsync()
		{
			var globalUserClient = _apiClientBuilder.CreateConfigurator().WithBaseUrl(ApiContext.UrlGlobalApi).WithCal(false).GetClient<IGlobalUserClient, GlobalUserClient>();
			try
			{
				// Success proves the access token works, so the connection flag is cached.
				await PopulateAccountsAsync(globalUserClient).ConfigureAwait(false);
				_hasConnection = true;
			}
			catch (ApiUnauthorizedException)
			{
				// On 401 the token is refreshed once and the accounts are loaded again; if that
				// second attempt throws, the exception goes to the caller.
				if (await RefreshAccessTokenAsync().ConfigureAwait(false))
				{
					await PopulateAccountsAsync(globalUserClient).ConfigureAwait(false);
					_hasConnection = true;
				}
				else
				{
					_hasConnection = false;
				}
			}
			catch (ApiForbiddenException)
			{
				// 403 is treated as no connection; other exceptions propagate.
				_hasConnection = false;
			}

			return _hasConnection;
		}

		private async Task PopulateAccountsAsync(IGlobalUserClient apiClient)
		{
			//Sync the user profile to cloud if necessary
			var syncResponse = await apiClient.SyncUserProfileAsync(_credentialData.IdToken).ConfigureAwait(false);
			// The profile sync runs before accounts are fetched and supplies the user id kept on
			// the API context.
			ApiContext.UserId = syncResponse.User.Id;

			var userAccounts = await apiClient.GetAccountsAsync().ConfigureAwait(false);
			// Accounts is replaced by a new list each time, mapping the API's connection id to
			// IdpConnectionId used by NeedsExtraAuth.
			Accounts = userAccounts.Accounts.Select(a => new CloudAccount
			{
				Id = a.Id,
				Name = a.Name,
				Scopes = a.Scopes,
				RegionCode = a.RegionCode,
				ForceFederate = a.ForceFederate,
				IdpConnectionId = a.ConnectionId
			}).Cast<IAccount>().ToList();
		}

		private async Task ForceRefreshAsync()
		{
			var now = DateTime.Now.ToLocalTime();
			// Value is assumed present; the timer handler calls this only when
			// AccessExpirationDateTime HasValue. Example: expiry 12:00 gives a threshold of 11:55,
			// so a tick at 11:54 does nothing and one at 11:56 refreshes.
			var expires = _credentialData.AccessExpirationDateTime.Value.Subtract(new TimeSpan(0, 5, 0)); // try update 5 min before expiration

			//Is the remote time expired
			var accessTokenExpired = DateTime.Compare(expires, now) < 0;

			// Returns when the token is still fresh or the refresh failed; a failed refresh has
			// already cleared the credentials.
			if (!accessTokenExpired || !await RefreshAccessTokenAsync().ConfigureAwait(false)) return;

			var access = JwtConverter.ToCloudJwt(_credentialData.AccessToken);
			_credentialData.AccessExpirationDateTime = access.ExpirationDate;
			_credentialStore.Persist(_credentialData);
		}

		private async Task<bool> InitializeApiContextAsync(LoginInformation loginInfo)
		{
			_log.LogInformation("CloudLogin: Started");
			bool loggedIn = false;
			try
			{
				// Serializes concurrent logins so only one caller replaces _credentialData and
				// initializes the context at a time.
				await _loginSemaphore.WaitAsync();

				// Explicit credentials win over stored ones; with neither, an empty CredentialData
				// leads to the dialog path.
				_credentialData = loginInfo.Credential ?? _credentialStore.Read() ?? new CredentialData();

				// Regions are fetched once per API context and reused by SetAccountAsync to find
				// regional endpoints.
				if (ApiContext.Regions == null)
				{
					var regionsClient = _apiClientBuilder.CreateConfigurator().WithBaseUrl(ApiContext.UrlGlobalApi).WithCal(false).GetClient<IGlobalRegionsService, GlobalRegionsService>();
					var regions = await regionsClient.GetRegionsAsync().ConfigureAwait(true);
					ApiContext.Regions = regions.Regions;
				}

				// Either a valid token with a logged-in account, or an account already marked
				// logged in on the shared context, skips validation.
				if (IsLoggedIn() || ApiContext.HasAccountLoggedIn)
				{
					_log.LogInformation("CloudLogin: Already logged-in");
					loggedIn = true;
				}
				else
				{
					if (!string.IsNullOrEmpty(_credentialData.AccessToken))
					{
						var valid = await UserLoginAsync().ConfigureAwait(true);

						if (valid && SelectedAccount != null)
						{
							// Re-selecting the restored account sets the working tenant, regional
							// URLs and the refresh timer.
							await SetAccountAsync(SelectedAccount, CancellationToken.None).ConfigureAwait(true);

							loggedIn = ApiContext.HasAccountLoggedIn;
						}
					}
				}
			}
			finally
			{
				try
				{
					// Any exception from Release is swallowed so it cannot hide the login result.
					_loginSemaphore.Release();
				}
				catch
				{
				}
			}

			// The dialog is shown after the semaphore is released, and its result decides the
			// login outcome.
			if (!loggedIn && loginInfo.ShowLoginDialog)
			{
				_log.LogInformation("No credentials saved or saved credentials expired. Showing Login UI...");

				var dr = _displayService.ShowDialog<IWindow<CloudLoginDialogData>, CloudLoginDialogData>(
					new CloudLoginDialogData()
					{
						TriggerLicenseCheck = loginInfo.TriggerLicenseCheck
					});


				// A closed or cancelled dialog (null or false) means not logged in.
				loggedIn = dr.HasValue && dr.Value;
			}
			
			_log.LogInformation($"CloudLogin: Done, LoggedIn = {loggedIn}");

			return loggedIn;
		}

		private bool LoginViaAccessToken()
		{
			var cloudToken = JwtConverter.ToCloudJwt(_credentialData.AccessToken);
			var idToken = JwtConverter.ToIdToken(_credentialData.IdToken);

			// User name and expiry are read from the id and access tokens after validation
			// succeeded.
			_credentialData.UserName = idToken.UserName;
			_credentialData.AccessExpirationDateTime = cloudToken.ExpirationDate;

			// The token is valid either way, but the login only counts as complete when a tenant
			// was saved with it.
			return !string.IsNullOrEmpty(_credentialData.SelectedTenantId);
		}

		private void OnApplicationStop(OnApplicationStopEvent e)
		{
			// Stopped first so no refresh tick runs while sessions are being released.
			_refreshAccessTokenTimer?.Dispose();
			_refreshAccessTokenTimer = null;

			try
			{
				if (IsLoggedIn())
				{
					// Runs synchronously because shutdown must not return before the licenses are
					// released.
					_joinableTaskFactory.Run(async () =>
					{
						var workingAccountIds = _calReleaseManager.GetAllCals()?.Select(s => s.TenantId)?.ToList();
						await ReleaseSessionAsync(CancellationToken.None, workingAccountIds);
					});
				}
			}
			catch (Exception ex)
			{
				_log.LogError(ex,"Failed to release CAL on shutdown");
			}
		}

		private void RefreshAccessTokenHandler(object state)
		{
			// Without a token the timer is not re-armed and stays idle until SetWorkingAccount
			// arms it again.
			if (string.IsNullOrEmpty(_credentialData.AccessToken))
			{
				return;
			}
			
			// check time remaining 
			if (_credentialData.AccessExpirationDateTime.HasValue)
			{
				try
				{
					// this is time based
					_joinableTaskFactory.Run(async () => await ForceRefreshAsync());
				}
				catch (Exception ex)
				{
					_log.LogError(ex, "Error refreshing access token");
				}
				finally
				{
					// Re-arms for another single tick 60 seconds later, even after a failure.
					_refreshAccessTokenTimer?.Change(dueTime: 60000, Timeout.Infinite);	
				}
			}
		}

		private async Task ReleaseSessionAsync(CancellationToken cancellationToken, List<string> additionalAccountsToRelease = null)
		{
			// The caller's list is used as is, so the selected tenant may be appended to it.
			var accountsToRelease = additionalAccountsToRelease ?? new List<string>();

			// The selected tenant is added once, even when it is already among the licensed
			// tenants.
			if (!string.IsNullOrEmpty(ApiContext.SelectedTenantId) && !accountsToRelease.Contains(ApiContext.SelectedTenantId))
			{
				accountsToRelease.Add(ApiContext.SelectedTenantId);
			}

			foreach (var accountId in accountsToRelease)
			{
				// Each tenant gets its own client bound to that tenant, with license handling
				// turned off for the release call.
				var remoteUserClient = _apiClientBuilder
										.CreateConfigurator()
										.WithMultiTenant(accountId)
										.WithCal(false)
										.GetClient<IRemoteUserClient, RemoteUserClient>();

				try
				{
					await remoteUserClient.ReleaseSessionAsync(cancellationToken).ConfigureAwait(false);
				}
				catch (IpRestrictedException ex)
				{
					// IP restriction and 401 are logged per tenant so the remaining tenants are
					// still released; other exceptions stop the loop.
					_log.LogWarning(ex, "Failed to release session for {AccountId}: IP restricted", accountId);
				}
				catch (ApiUnauthorizedException ex)
				{
					_log.LogWarning(ex, "Failed to release session for {AccountId}", accountId);
				}
			}
		}

		private void SetWorkingAccount(string tenantId)
		{
			_credentialData.SelectedTenantId = tenantId;
			// The tenant must be on the credential before NeedsExtraAuth runs, since
			// SelectedAccount looks it up there.
			ApiContext.SelectedTenantId = tenantId;

			// this is a credential selected account!
			var needsExtraAuth = NeedsExtraAuth() != ExtraAuth.None;
			// An account needing IdP or MFA sign-in is selected but not marked logged in.
			ApiContext.HasAccountLoggedIn = !needsExtraAuth;

			if (!needsExtraAuth && !string.IsNullOrEmpty(_credentialData.SelectedTenantId))
			{
				// Only a fully authorized account is saved and starts the one-minute refresh
				// timer.
				_credentialStore.Persist(_credentialData);
				_refreshAccessTokenTimer?.Change(60000, Timeout.Infinite);
			}
		}

		private async Task<bool> UserLoginAsync()
		{
			try
			{
				if (string.IsNullOrWhiteSpace(_credentialData?.AccessToken))
				{
					return false;
				}	
				
				// The API context gets the tokens before any client is built, since the clients
				// read them from there.
				ApiContext.AccessToken = _credentialData.AccessToken;
				ApiContext.RefreshToken = _credentialData.RefreshToken;
				
				// If the shared context already has a logged-in account, the token is accepted
				// without a network check.
				if (ApiContext.HasAccountLoggedIn)
				{
					return true;
				}
				
				var valid = await ValidateLoginWithAccessTokenAsync(_credentialData).ConfigureAwait(false);
				if (!valid)
				{
					return false;
				}
				
				return LoginViaAccessToken();
			}
			catch (LanguageCloudOfflineException iex)
			{
				// Being offline is logged and then treated as a successful login, so the method
				// returns true.
				_log.LogError(iex, $"Logged In, but not connected to internet");
			}
			return true;
		}

		private async Task<bool> ValidateLoginWithAccessTokenAsync(CredentialData credentialData)
		{
			// Writes the tokens into the shared API context as well, replacing any that were
			// there.
			ApiContext.AccessToken = credentialData.AccessToken;
			ApiContext.RefreshToken = credentialData.RefreshToken;
			return await EnsureValidConnectionWithAccessTokenAsync().ConfigureAwait(false);
		}
		
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly ILanguageCloudCalReleaseManager _calReleaseManager;
		private readonly ICredentialStorage _credentialStore;
		private readonly IDisplayService _displayService;
		private readonly ILogger<LanguageCloudService> _log;
		private readonly INetworkConnectivity _networkConnectivity;
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly SemaphoreSlim _loginSemaphore;
		private readonly ILanguageCloudUriHelper _uriHelper;

		/// <summary>
		/// Replaced as a whole in InitializeApiContextAsync; every other method reads and changes
		/// this one instance.
		/// </summary>
		private CredentialData _credentialData;
		/// <summary>
		/// Set by EnsureValidConnectionWithAccessTokenAsync and cleared on logout; lets
		/// HasValidConnectionAsync skip the network.
		/// </summary>
		private bool _hasConnection;
		/// <summary>
		/// Set to null after disposal on application stop, which is why callers use ?. on it.
		/// </summary>
		private Timer _refreshAccessTokenTimer;
	}
}
