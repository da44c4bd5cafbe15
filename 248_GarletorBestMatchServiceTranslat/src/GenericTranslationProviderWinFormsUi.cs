/*
 * Plugs a cloud-backed translation provider type into the host's provider UI. It says whether a
 * URI belongs to this type, lets the user pick resources in a configuration dialog when adding
 * (Browse) or changing (Edit) a provider, and builds the concrete provider from the chosen
 * settings. Browse and Edit both check the cloud login first. Each then builds a BFF service and a
 * resources client for that call and hands them to ResourcesConfigurationManager: Browse passes
 * null settings, and Edit passes the provider's existing ones. Login state and its last error live
 * on the injected ILanguageCloudService, which several methods reset and read.
 */
using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchService.TranslationProvider.BatchTranslation;
using Garletor.BestMatchService.TranslationProvider.Settings.Model;
using Garletor.BestMatchService.TranslationProvider.Settings.View;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.BestMatchServiceStudioIntegration.Common.Notifications;
using Garletor.BestMatchServiceStudioIntegration.Common.UI;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.BestMatchService.TranslationProvider;

[TranslationProviderWinFormsUi(Id = "GenericTranslationProvider_Id")]
public class GenericTranslationProviderWinFormsUi : ITranslationProviderWinFormsUI
{
    /// <summary>
    /// All dependencies are injected once and kept for the object's lifetime. Several are only
    /// forwarded to the providers that CreateProvider builds.
    /// </summary>
    private readonly ISubscriptionNotifier _subscriptionNotifier;
    private readonly IEventAggregator _eventAggregator;
    private readonly IMessageService _messageService;
    private readonly IApiClientBuilder _apiClientBuilder;
    private readonly ILanguageCloudBatchTranslator _languageCloudBatchTranslator;
    private readonly IMetadataRepository _metadataRepository;
    private readonly IJoinableTaskFactory _joinableTaskFactory;
    private readonly ILanguageCloudUriHelper _cloudUriHelper;
    private readonly INotificationShower _notificationShower;
    private readonly ILoggerFactory _loggerFactory;
    private readonly ILanguageCloudService _languageCloudService;
    private readonly ISubscriptionCache _subscriptionCache;
    private readonly CloudTranslation _cloudTranslation;

    public GenericTranslationProviderWinFormsUi(ISubscriptionNotifier subscriptionNotifier,
        IEventAggregator eventAggregator,
        IMessageService messageService,
        ILanguageCloudService languageCloudService,
        ISubscriptionCache subscriptionCache,
        IApiClientBuilder apiClientBuilder,
        ILanguageCloudBatchTranslator languageCloudBatchTranslator,
        IMetadataRepository metadataRepository,
        IJoinableTaskFactory joinableTaskFactory,
        ILanguageCloudUriHelper cloudUriHelper,
        INotificationShower notificationShower,
        ILoggerFactory loggerFactory,
        CloudTranslation cloudTranslation)
    {
        _subscriptionNotifier = subscriptionNotifier;
        _eventAggregator = eventAggregator;
        _messageService = messageService;
        _languageCloudService = languageCloudService;
        _subscriptionCache = subscriptionCache;
        _cloudTranslation = cloudTranslation;
        _apiClientBuilder = apiClientBuilder;
        _languageCloudBatchTranslator = languageCloudBatchTranslator;
        _metadataRepository = metadataRepository;
        _joinableTaskFactory = joinableTaskFactory;
        _cloudUriHelper = cloudUriHelper;
        _notificationShower = notificationShower;
        _loggerFactory = loggerFactory;
    }

    public string TypeName => StringResources.LC_GenericTranslationProvider_Name;

    public string TypeDescription => StringResources.LC_GenericTranslationProvider_Description;

    public bool SupportsEditing => true;

    public bool SupportsTranslationProviderUri(Uri translationProviderUri)
    {
        // Recognising a URI is left entirely to the scheme helper, which GetDisplayInfo also uses,
        // so both agree on which URIs belong here.
        return GenericProviderSchemeHelper.SupportsProviderByUri(translationProviderUri);
    }

    public Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider[] Browse(IWin32Window owner,
        LanguagePair[] languagePairs,
        ITranslationProviderCredentialStore credentialStore)
    {
        try
        {
            // IsLcConnectionAvailable returns true only when login fails without recording an
            // error; Browse then returns null without showing the dialog. A successful login, or
            // an offline error, yields false and Browse goes on to the dialog. Any other recorded
            // error is thrown out of the helper.
            var isAvailable = IsLcConnectionAvailable();
            if (isAvailable)
            {
                return null;
            }

            // A fresh BFF service and resources client are built on every Browse call, and the
            // resources client is given the API context's resources cache.
            var translationBFFService =
                _apiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>();
            var translationResourcesServiceClient =
                new TranslationResourcesServiceClient(_languageCloudService.ApiContext.TranslationResourcesCache,
                    translationBFFService);

            // Null settings are passed here, unlike Edit, which passes the provider's existing
            // settings.
            var resourcesConfigurationManager = new ResourcesConfigurationManager(null,
                languagePairs,
                translationBFFService,
                translationResourcesServiceClient,
                _languageCloudService.ApiContext,
                _messageService,
                _cloudUriHelper,
                _loggerFactory);
            // Only a confirmed dialog produces a provider; cancelling falls through to the final
            // null.
            if (resourcesConfigurationManager.ShowDialog(owner))
            {
                var transltionServiceClient = new TranslationServiceClient(translationBFFService, _loggerFactory);
                var settings = resourcesConfigurationManager.Settings;
                // CreateProvider returns null for an unrecognised resource type, in which case the
                // returned array holds a single null entry.
                var translationProvider =
                    CreateProvider(settings,
                        translationBFFService,
                        translationResourcesServiceClient,
                        transltionServiceClient);

                return new[] { translationProvider };
            }
        }
        catch (LanguageCloudNoSubscriptionException)
        {
            // A missing subscription is reported through the subscription notifier, and Browse
            // then returns null as it does on cancel.
            _subscriptionNotifier.Show(NotificationMessages.NoSubscription, _languageCloudService.ApiContext);
            return null;
        }
        catch (LanguageCloudException exception) when (exception.ErrorCode == "insufficient.authorization")
        {
            _subscriptionNotifier.Show(NotificationMessages.InsufficientPermissions, _languageCloudService.ApiContext);
            return null;
        }
        catch (StudioOfflineException)
        {
            // Being offline ends Browse quietly with no provider.
            return null;
        }

        return null;
    }

    public Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider CreateProvider(
        BestMatchServiceProviderSettings settings,
        ITranslationBFFService translationResourcesBFFService,
        ITranslationResourcesServiceClient resourcesServiceClient,
        ITranslationServiceClient transltionServiceClient)
    {
        // The resource type picked in the dialog, or derived from the URI in Edit, decides which
        // provider class is built; an unrecognised value yields null.
        switch (settings.SelectedResourceType)
        {
            case TranslationResourceType.TranslationEngine:
                // Each engine provider gets its own notification manager wrapping the shared
                // notification shower.
                var notificationManager = new NotificationManager(_notificationShower);
                // The engine profile is looked up by TranslationProfileId through the async
                // wrapper before the provider is constructed, and the result is passed in as the
                // profile.
                var profile =
                    LegacyAsyncHelpers.WrapAsyncCode(() =>
                        translationResourcesBFFService.GetLiteTranslationEngine(settings.TranslationProfileId));
                return new LanguageCloudTranslationProvider(settings,
                    translationResourcesBFFService,
                    _messageService,
                    notificationManager,
                    _languageCloudService,
                    _subscriptionCache,
                    transltionServiceClient,
                    profile,
                    _languageCloudBatchTranslator,
                    _metadataRepository,
                    _joinableTaskFactory,
                    _loggerFactory,
                    _cloudTranslation);
            case TranslationResourceType.MachineTranslation:
                // The machine translation path needs only the resources client; the BFF service
                // and transltionServiceClient arguments are not used here.
                return new BestMatchServiceTranslationProvider(settings,
                    resourcesServiceClient,
                    _languageCloudService,
                    _subscriptionCache,
                    _apiClientBuilder,
                    _joinableTaskFactory,
                    _loggerFactory);
            default:
                return null;
        }
    }

    public bool Edit(IWin32Window owner,
        Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider translationProvider,
        LanguagePair[] languagePairs,
        ITranslationProviderCredentialStore credentialStore)
    {
        try
        {
            // LastError is cleared first so that an error left by an earlier login attempt is not
            // rethrown below.
            _languageCloudService.LastError = null;
            // Engine providers log in with the login dialog allowed, while machine translation
            // providers use default LoginInformation. A provider of neither type skips the login
            // check entirely.
            if ((translationProvider is LanguageCloudTranslationProvider &&
                 !_languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = true })) ||
                (translationProvider is AbstractMachineTranslationProvider &&
                 !_languageCloudService.EnsureLoggedIn(new LoginInformation())))
            {
                if (_languageCloudService.LastError != null)
                {
                    // A login failure that recorded an error is rethrown. StudioOfflineException
                    // is turned into false by the catch below, and other errors reach the caller.
                    throw _languageCloudService.LastError;
                }
                return false;
            }

            // Only providers exposing IBestMatchTranslationProvider carry the Settings that the
            // dialog edits; any other provider is left untouched.
            if (translationProvider is not IBestMatchTranslationProvider provider)
            {
                return false;
            }

            // The stored type is derived again from the URI on each edit. For example, a URI whose
            // absolute form begins with bmslanguagecloud becomes MachineTranslation, and any other
            // URI becomes TranslationEngine.
            provider.Settings.SelectedResourceType =
                provider.Settings.Uri.AbsoluteUri.StartsWith("bmslanguagecloud")
                    ? TranslationResourceType.MachineTranslation
                    : TranslationResourceType.TranslationEngine;

            var translationBFFService =
                _apiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>();
            var translationResourcesServiceClient =
                new TranslationResourcesServiceClient(_languageCloudService.ApiContext.TranslationResourcesCache,
                    translationBFFService);

            var resourcesConfigurationManager = new ResourcesConfigurationManager(provider.Settings,
                languagePairs,
                translationBFFService,
                translationResourcesServiceClient,
                _languageCloudService.ApiContext,
                _messageService,
                _cloudUriHelper,
                _loggerFactory);
            if (!resourcesConfigurationManager.ShowDialog(owner))
            {
                return false;
            }

            // Settings are replaced only after the dialog is confirmed, so cancelling leaves the
            // provider unchanged.
            provider.Settings = resourcesConfigurationManager.Settings;

            return true;
        }
        catch (StudioOfflineException)
        {
            return false;
        }
    }

    public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
    {
        // translationProviderState is ignored; the display info depends on the URI alone.
        return GenericProviderSchemeHelper.GetDisplayInfoByUri(translationProviderUri);
    }

    public bool
        GetCredentialsFromUser(IWin32Window owner,
            Uri translationProviderUri,
            string translationProviderState,
            ITranslationProviderCredentialStore credentialStore)
    {
        // The credential store is neither read nor written. The result is simply whether the cloud
        // login succeeds, with the login dialog allowed.
        return _languageCloudService.EnsureLoggedIn(new LoginInformation
        {
            ShowLoginDialog = true
        });
    }

    /// <summary>
    /// Returns true only when login fails and no error was recorded. A successful login returns
    /// false. A failed login whose error is a StudioOfflineException, directly or as its inner
    /// exception, also returns false. A failed login with any other error throws that error.
    /// </summary>
    private bool IsLcConnectionAvailable()
    {
        _languageCloudService.LastError = null;
        if (!_languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = true }))
        {
            if (_languageCloudService.LastError != null)
            {
                if (_languageCloudService.LastError is StudioOfflineException ||
                    _languageCloudService.LastError.InnerException is StudioOfflineException)
                {
                    return false;
                }

                throw _languageCloudService.LastError;
            }

            return true;
        }

        return false;
    }
}
