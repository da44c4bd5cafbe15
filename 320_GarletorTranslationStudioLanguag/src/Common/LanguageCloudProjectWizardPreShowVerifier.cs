/*
 * Decides whether the cloud project wizard may open, and shows the user a message for each reason
 * it may not. Verify checks, in order, network status, login, the subscription's project-creation
 * permission, and whether the active-projects entitlement can still be consumed, and it stops with
 * false at the first failure. CheckLanguageRestrictions compares a chosen target language count
 * with the license limit. ParseLCException reports an exception, either as a no-connection notice
 * or as the error text found by CloudExceptionParser. Verify sends failures of the entitlement
 * call to ParseLCException.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Threading;
using Garletor.TranslationStudio.Api;
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public class LanguageCloudProjectWizardPreShowVerifier : ILanguageCloudProjectWizardPreShowVerifier
	{
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IMessageService _messageService;
		private readonly INetworkConnectivity _networkConnectivity;
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly ISubscriptionCache _subscriptionCache;
		/// <summary>
		/// Optional constructor argument; when null, CheckLanguageRestrictions allows any number of
		/// target languages.
		/// </summary>
		private readonly ISubscriptionLicense _subscriptionLicense;

		public LanguageCloudProjectWizardPreShowVerifier (
			ILanguageCloudService languageCloudService,
			IMessageService messageService,
			ILoggerFactory loggerFactory,
			IExceptionHandlingService exceptionHandlingService,
			ISubscriptionCache subscriptionCache,
			IApiClientBuilder apiClientBuilder,
			INetworkConnectivity networkConnectivity,
			IJoinableTaskFactory joinableTaskFactory,
			ISubscriptionLicense subscriptionLicense = null)
		{
			_languageCloudService = languageCloudService;
			_messageService = messageService;
			_loggerFactory = loggerFactory;
			_exceptionHandlingService = exceptionHandlingService;
			_subscriptionCache = subscriptionCache;
			_apiClientBuilder = apiClientBuilder;
			_networkConnectivity = networkConnectivity;
			_joinableTaskFactory = joinableTaskFactory;
			_subscriptionLicense = subscriptionLicense;
		}

		/// <summary>
		///     Check to see if user has exceeded target language restrictions (license)
		/// </summary>
		/// <returns>true if under target language restrictions, false if over target language restrictions</returns>
		public bool CheckLanguageRestrictions (int selectedProjectTargetLanguagesCount, string projectName)
		{
			// With no license, or a limit of -1, there is no restriction. With a limit of 3,
			// selecting 4 languages shows the message and returns false, while selecting 3 returns
			// true.
			if (_subscriptionLicense != null) {
				if (_subscriptionLicense.MaxTargetLanguages.Value != -1) {
					if (selectedProjectTargetLanguagesCount > _subscriptionLicense.MaxTargetLanguages.Value) {
						_messageService.ShowInformation (string.Format (StringResources.OverMaximumNumberOfTargetLanguages, projectName, _subscriptionLicense.MaxTargetLanguages.Value));
						return false;
					}
				}
			}

			return true;
		}

		public void ParseLCException (Exception exception)
		{
			// The exception always goes to the handling service first, whichever message follows.
			_exceptionHandlingService.HandleException (exception);

			// Both statuses count as offline, and the parser is skipped.
			if (_networkConnectivity.Status == ConnectivityStatus.ConnectedButCannotAccessMarketplace ||
			    _networkConnectivity.Status == ConnectivityStatus.Disconnected) {
				_messageService.ShowInformation (StringResources.NoInternetConnectionMessage);
				return;
			}

			var cloudExceptionParser = new CloudExceptionParser (_loggerFactory.CreateLogger<CloudExceptionParser> ());
			var cloudError = cloudExceptionParser.GetError (exception);

			// The parser may find no cloud error, and then the raw exception message is shown.
			if (cloudError != null) {
				_messageService.ShowError (cloudError.Message);
			} else {
				_messageService.ShowError (exception.Message);
			}
		}

		public bool Verify ()
		{
			// Connectivity is checked before login, so no login dialog is opened while offline.
			if (_networkConnectivity.Status == ConnectivityStatus.ConnectedButCannotAccessMarketplace ||
			    _networkConnectivity.Status == ConnectivityStatus.Disconnected) {
				_messageService.ShowInformation (StringResources.NoInternetConnectionMessage);
				return false;
			}

			// A failed or cancelled login returns false here without any further message from this
			// class.
			var loggedIn = _languageCloudService.EnsureLoggedIn (new LoginInformation () { ShowLoginDialog = true });

			if (!loggedIn) {
				return false;
			}

			var subscription = _subscriptionCache.Get ();

			// The comparison with true also rejects a null subscription and a null ProjectCreation
			// value.
			if (subscription?.ProjectCreation != true) {
				_messageService.ShowInformation (StringResources.NoPermissionToCreateLCProjectMessage);
				return false;
			}

			try {
				// Waits synchronously for the async entitlement check, so its exceptions reach the
				// catch below.
				var canConsumeEntitlementResponse = _joinableTaskFactory.Run (async () =>
				{
					return await CanConsumeEntitlementAsync (_apiClientBuilder);
				});

				if (!canConsumeEntitlementResponse.CanConsume) {
					_messageService.ShowInformation (StringResources.MaximumNumberOfActiveProjectsReached);
					return false;
				}
			} catch (Exception ex) {
				ParseLCException (ex);
				return false;
			}

			return true;
		}

		private async Task<CanConsumeEntitlementResponse> CanConsumeEntitlementAsync (IApiClientBuilder apiClientBuilder)
		{
			// A new default StudioBFF client is built on every call.
			var studioBffService = apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService> ();
			return await studioBffService.CanConsumeEntitlementAsync (TranslationStudioConstants.ActiveProjectsEntitlement);
		}
	}
}
