/*
 * Backs an account menu that shows sign-in and account details, license and trial text, the
 * product version, news feed items and an update banner. Most displayed values are read live from
 * the injected services on each property get. The view only sees new values after PropertyChanged,
 * which is raised by `UpdateUi` on login-status and license-change events and by
 * `UpdateNewVersionBanner` on update notifications. Update handling is a two-step cycle:
 * `DownloadUpdate` first requests a download, a later notification with the download finished
 * switches the button text to the install text, and the next invocation requests installation.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Icon;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.UserAccount;
using Garletor.TranslationStudio.UI.Start.RSS;
using Garletor.Versioning;
using System;
using System.Collections.ObjectModel;
using System.Reactive.Linq;
using System.Windows.Input;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.UI.AccoutMenu;

/// <summary>
/// Commands either forward a fixed action id to `_actionService` or open a page in the browser
/// through `BrowseUrl`.
/// </summary>
internal class AccountMenuViewModel : ViewModelBase, IAccountMenuViewModel
{
	private readonly ILanguageCloudService _languageCloudService;
	private readonly ISubscriptionCache _subscriptionCache;
	private readonly ISubscriptionLicense _subscriptionLicense;
	private readonly IStudioLicense _studioLicense;
	private readonly IPerpetualLicense _perpetualLicense;
	private readonly IActionService _actionService;
	private readonly IRssFeedWrapper _rssFeed;
	private readonly IUpdateService _updateService;
	private readonly ILanguageCloudUriHelper _uriHelper;
	private readonly IProcessStarter _processStarter;
	private readonly IApplicationDispatcher _applicationDispatcher;
	private readonly ILogger<AccountMenuViewModel> _logger;
	/// <summary>
	/// A single collection instance is handed to bindings and refilled in place by `UpdateRssFeed`,
	/// so views bound to it keep the same reference.
	/// </summary>
	private readonly ObservableCollection<RssItem> _latestNews;
	/// <summary>
	/// Built once in the constructor; the version does not change while this instance lives.
	/// </summary>
	private readonly string _versionString;
	private readonly string _releaseNotesUri = "https://docs.vendor.example/MideLix2024/ReleaseNotes";
	private readonly string _accountPortalUri = "https://account.vendor.example";
	/// <summary>
	/// Set once installation is requested and never cleared here, so `DownloadUpdateCommand` stays
	/// disabled from then on.
	/// </summary>
	private bool _installStarted;

	public AccountMenuViewModel(
		ILanguageCloudService languageCloudService,
		IEventAggregator eventAggregator,
		IStudioVersionService studioVersionService,
		ISubscriptionCache subscriptionCache,
		ISubscriptionLicense subscriptionLicense,
		IStudioLicense studioLicense,
		IPerpetualLicense perpetualLicense,
		IActionService actionService,
		IRssFeedWrapper rssFeed,
		IUpdateService updateService,
		ILanguageCloudUriHelper uriHelper,
		IProcessStarter processStarter,
		IApplicationDispatcher applicationDispatcher,
		ILogger<AccountMenuViewModel> logger)
	{
		_languageCloudService = languageCloudService;
		_subscriptionCache = subscriptionCache;
		_subscriptionLicense = subscriptionLicense;
		_studioLicense = studioLicense;
		_perpetualLicense = perpetualLicense;
		_actionService = actionService;
		_rssFeed = rssFeed;
		_updateService = updateService;
		_uriHelper = uriHelper;
		_processStarter = processStarter;
		_applicationDispatcher = applicationDispatcher;
		_logger = logger;

		// The feed may finish loading on another thread long after construction; `OnFeedLoaded`
		// handles the thread switch.
		_rssFeed.FeedLoaded += OnFeedLoaded;

		var studioVersion = studioVersionService.GetStudioVersion();
		_versionString = $"{studioVersion.BaseProductName} - {studioVersion.ExecutableVersion}";

		// Login changes and license changes both refresh the same set of account and license
		// properties through `UpdateUi`.
		_languageCloudService.LoginStatusChanged += UpdateUi;
		eventAggregator.GetEvent<ProductLicenseChangedEvent>().Subscribe(e => UpdateUi(this, EventArgs.Empty));
		// Update notifications are the only source of the banner fields `IsUpToDate`,
		// `DownloadText`, `LatestVersionLink` and `NewVersionText`.
		eventAggregator.GetEvent<UpdateAvailabilityNotification>().Subscribe(OnUpdateAvailabilityChanged);

		_latestNews = new ObservableCollection<RssItem>();
		ProductActivationCommand = new RelayCommand(() => _actionService.ExecuteAction("ShowLicenseDialogAction"));
		AppStoreCommand = new RelayCommand(() => _actionService.ExecuteAction("garletorOpenExchange"));
		LicenseAgreementCommand = new RelayCommand(() => _actionService.ExecuteAction("helpEulaAction"));
		UsefulTipsCommand = new RelayCommand(() => _actionService.ExecuteAction("UsefulTipsCollectionHelpAction"));
		KnowledgeBaseCommand = new RelayCommand(() => _actionService.ExecuteAction("garletorKnowledgeBase"));
		// Opening links is blocked while a download is running; the download command is also
		// blocked once installation has started.
		OpenLinkCommand = new RelayCommand<string>(BrowseUrl, x => !IsDownloading);
		DownloadUpdateCommand = new RelayCommand(DownloadUpdate, () => !IsDownloading && !_installStarted);
		GoToMyAccountCommand = new RelayCommand(GoToMyAccount);
		GoToAccountPortalCommand = new RelayCommand(() => BrowseUrl(_accountPortalUri));
		// Reports up to date until the first update notification says otherwise.
		IsUpToDate = true;
	}

	public ICommand ProductActivationCommand { get; }
	public ICommand AppStoreCommand { get; }
	public ICommand LicenseAgreementCommand { get; }
	public ICommand UsefulTipsCommand { get; }
	public ICommand KnowledgeBaseCommand { get; }
	public ICommand OpenLinkCommand { get; }
	public ICommand DownloadUpdateCommand { get; }
	public ICommand GoToMyAccountCommand { get; }
	public ICommand GoToAccountPortalCommand { get; }
	public bool IsUpToDate { get; private set; }
	public bool IsDownloading { get; private set; }

	/// <summary>
	/// The following properties are evaluated on each read, so a binding refreshes only when
	/// `UpdateUi` raises their names.
	/// </summary>
	public bool IsLoggedIn => _languageCloudService.IsLoggedIn();

	public System.Drawing.Icon Avatar => GetAvatar();

	public string UserName => _languageCloudService.AccountName;

	public string UserEmail => _languageCloudService.UserName;

	/// <summary>
	/// Null when no account is selected; `Region` below is null in the same case.
	/// </summary>
	public string SelectedAccount => _languageCloudService.SelectedAccount?.Name;

	public string Region => _languageCloudService.SelectedAccount?.RegionCode.ToUpper();

	public string StudioVersion => _versionString;

	public string SubscriptionText => GetSubscriptionText();

	public string ProductLicenseText => GetProductLicenseText();

	public string ProductLicenseTypeText => GetProductLicenseTypeText();

	public ObservableCollection<RssItem> LatestNews
	{
		get
		{
			// Reading the property starts loading the feed on first use and returns the collection
			// at once, possibly still empty; `OnFeedLoaded` fills it later.
			if (!_rssFeed.HasFeedLoaded)
				_rssFeed.BeginLoad();

			return _latestNews;
		}
	}

	public string ReleaseNotesUri => _releaseNotesUri;

	public string NewVersionText { get; private set; }

	public string LatestVersionLink { get; private set; }

	public string DownloadText { get; private set; }

	public int TrialDaysRemaining => GetTrialDaysRemaining();

	/// <summary>
	/// `DownloadText` doubles as the state marker. If it currently reads the download-size text,
	/// the first call sets `IsDownloading` and requests a download. Once a notification reports the
	/// update as downloaded, the text becomes `InstallUpdate`, and the next call requests
	/// installation instead.
	/// </summary>
	private void DownloadUpdate()
	{
		if (DownloadText == StringResources.InstallUpdate)
		{
			_installStarted = true;
			_updateService.CheckForUpdate(UpdateClientParameters.Install);
			DownloadText = StringResources.InstallingUpdate;
		}
		else
		{
			IsDownloading = true;
			_updateService.CheckForUpdate(UpdateClientParameters.Download);
		}

		// Raises the banner notifications so the view picks up `IsDownloading` or the new
		// installing text.
		UpdateNewVersionBanner();
	}

	/// <summary>
	/// Returns -1 as a "no trial" value when a subscription is active or the perpetual license is
	/// not a trial; otherwise it returns the days reported by the license.
	/// </summary>
	private int GetTrialDaysRemaining()
	{
		if (_subscriptionLicense.IsActive || !_perpetualLicense.IsTrial)
		{
			return -1;
		}

		return _perpetualLicense.GetTrialDaysRemaining();
	}

	/// <summary>
	/// Precedence is subscription, then trial, then perpetual, so an active subscription hides a
	/// trial.
	/// </summary>
	private string GetProductLicenseTypeText()
	{
		if (_subscriptionLicense.IsActive)
		{
			return StringResources.LicenseTypeSubscription;
		}

		if (_perpetualLicense.IsTrial)
		{
			return StringResources.LicenseTypeTrial;
		}

		return StringResources.LicenseTypePerpetual;
	}

	private string GetProductLicenseText()
	{
		if (_subscriptionLicense.IsActive)
		{
			// Also true when no account is selected, because a null name differs from the
			// subscription account name. For example, a subscription held by account "A" while
			// account "B" is selected yields the registered-to text naming "A".
			if (_languageCloudService.SelectedAccount?.Name != _subscriptionLicense.SubscriptionAccountName)
			{
				return string.Format(StringResources.RegisteredToFmt,
					_subscriptionLicense.ActiveSubscriptionDisplayName,
					_subscriptionLicense.SubscriptionAccountName);
			}

			return _subscriptionLicense.ActiveSubscriptionDisplayName;
		}

		// Without an active subscription, the text comes from the studio license name whether or
		// not it is a trial.
		return _studioLicense.LicenseName;
	}

	private System.Drawing.Icon GetAvatar()
	{
		var selectedAccount = _languageCloudService.SelectedAccount;
		var userName = _languageCloudService.AccountName;
		// No selected account gives no avatar. Otherwise a 64-pixel image is drawn from the
		// account name and converted to an icon.
		return selectedAccount == null
			? null
			: IconUtil.BitmapToIcon(AccountIcon.GetImage(userName, 64));
	}

	/// <summary>
	/// Null or empty URLs are ignored. Any exception from starting the browser is logged and
	/// swallowed, so the commands using this never throw.
	/// </summary>
	private void BrowseUrl(string url)
	{
		try
		{
			if (!string.IsNullOrEmpty(url))
			{
				_processStarter.StartBrowser(url);
			}
		}
		catch (Exception e)
		{
			_logger.LogError(e, "Failed to open url: {url}", url);
		}
	}

	private void UpdateRssFeed(RssFeed feed)
	{
		// Clears and refills the existing collection, then also raises PropertyChanged for the
		// property itself.
		LatestNews.Clear();
		foreach (var item in feed.Items)
		{
			LatestNews.Add(item);
		}
		OnPropertyChanged(nameof(LatestNews));
	}

	private void OnFeedLoaded(object sender, FeedEventArgs e)
	{
		// The event may be raised off the UI thread. The collection is bound to the view, so it is
		// updated directly when already on the dispatcher thread and otherwise marshalled through
		// `Invoke`.
		if (_applicationDispatcher.CheckAccess())
		{
			UpdateRssFeed(e.Feed);
		}
		else
		{
			_applicationDispatcher.Invoke(() => UpdateRssFeed(e.Feed));
		}
	}

	/// <summary>
	/// Covers only account and license properties; the version, news and update banner properties
	/// are not refreshed here.
	/// </summary>
	private void UpdateUi(object sender, EventArgs e)
	{
		OnPropertyChanged(nameof(Avatar));
		OnPropertyChanged(nameof(UserName));
		OnPropertyChanged(nameof(UserEmail));
		OnPropertyChanged(nameof(SelectedAccount));
		OnPropertyChanged(nameof(SubscriptionText));
		OnPropertyChanged(nameof(Region));
		OnPropertyChanged(nameof(IsLoggedIn));
		OnPropertyChanged(nameof(ProductLicenseText));
		OnPropertyChanged(nameof(ProductLicenseTypeText));
		OnPropertyChanged(nameof(TrialDaysRemaining));
	}

	private string GetSubscriptionText()
	{
		if (IsLoggedIn)
		{
			// When logged in, shows the cached subscription name, falling back to the sign-in
			// prompt if the cache returns nothing.
			return _subscriptionCache.Get(null, false)?.Name ?? StringResources.SigninSubscriptionInfoPrompt;
		}

		return StringResources.SigninSubscriptionInfoPrompt;
	}

	private void GoToMyAccount()
	{
		// The page key is resolved by the URI helper; a null or empty result is ignored by
		// `BrowseUrl`.
		var url = _uriHelper.GetLocalizedWebpage("dashboard");
		BrowseUrl(url);
	}

	private void OnUpdateAvailabilityChanged(UpdateAvailabilityNotification notification)
	{
		// When no update is available, the download state is cleared, but the earlier
		// `DownloadText`, link and version text are left as they were.
		if (!notification.IsUpdateAvailable)
		{
			IsUpToDate = true;
			IsDownloading = false;
			UpdateNewVersionBanner();
			return;
		}

		IsUpToDate = false;
		var update = notification.UpdateInformation;
		// Resets the button text to the download-size text on every notification; the block below
		// overrides it while a download is in progress.
		DownloadText = string.Format(StringResources.UpdateDownloadSizeFmt, update.GetTotalFileSize());
		LatestVersionLink = update.KBArticle;
		// Only the first product in the update information is shown, formatted as "name
		// (version)".
		NewVersionText = $"{update.Products[0].Name} ({update.Products[0].UpdateVersion})";
		if (IsDownloading)
		{
			// Finishing the download ends the downloading state and sets the install text that
			// `DownloadUpdate` checks for on its next call.
			if (update.IsDownloaded)
			{
				IsDownloading = false;
				DownloadText = StringResources.InstallUpdate;
			}
			else
			{
				DownloadText = StringResources.DownloadingUpdate;
			}
		}

		UpdateNewVersionBanner();
	}

	/// <summary>
	/// Raises every banner property together, because several of them change on the same
	/// notification.
	/// </summary>
	private void UpdateNewVersionBanner()
	{
		OnPropertyChanged(nameof(IsUpToDate));
		OnPropertyChanged(nameof(DownloadText));
		OnPropertyChanged(nameof(LatestVersionLink));
		OnPropertyChanged(nameof(NewVersionText));
		OnPropertyChanged(nameof(IsDownloading));
	}
}
