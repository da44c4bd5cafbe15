/*
 * Presents one store plugin's details and turns its current state into flags that decide which
 * actions the details view offers. The constructor copies the plugin's values into properties
 * through InitializeFields, then subscribes to the plugin's command manager. A change event clears
 * the loading message and rebuilds every property from the plugin. The install, download and
 * update start events set a loading message. The two clipboard events show a timed "Copied!"
 * notification. The instance holds no other state, so its display stays in step with the plugin
 * only through these events.
 */
using System;
using Garletor.AppStoreIntegration.Extensions;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.Desktop.Platform.MVVM;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.ViewModel
{
    /// <summary>
    /// The base ViewModelBase supplies OnPropertyChanged. Only the properties that call it notify
    /// bindings when they change.
    /// </summary>
    public class PluginDetailsViewModel : ViewModelBase
    {
        private bool _canBeUpdated;
        private bool _isDownloaded;
        private bool _canInstall;
        private bool _canUpdate;
        private bool _canUninstall;
        private bool _canDownload;
        private bool _canOpenFilePath;
        private bool _isShareNotificationVisible;
        private bool _isChecksumNotificationVisible;
        private string _notificationMessage;
        private string _loadingMessage;


        /// <summary>
        /// The plugin must already have its Icon, Developer, Repository, LatestVersion and Pricing
        /// filled in, because InitializeFields reads their members directly before any event is
        /// attached.
        /// </summary>
        public PluginDetailsViewModel(Model.Plugin plugin)
        {
            CurrentPlugin = plugin;
            InitializeFields();

            // Each handler is removed before it is added, so this instance never holds more than
            // one subscription per event, even if the same pairs run again.
            plugin.PluginCommandManager.PluginChangedCommandRaised -= OnPluginChanged;
            plugin.PluginCommandManager.PluginChangedCommandRaised += OnPluginChanged;

            // Installing, downloading and updating all share ShowLoadingScreen, which picks the
            // message from the plugin carried by the event.
            plugin.PluginCommandManager.InstallationStarted -= ShowLoadingScreen;
            plugin.PluginCommandManager.InstallationStarted += ShowLoadingScreen;

            plugin.PluginCommandManager.DownloadingStarted -= ShowLoadingScreen;
            plugin.PluginCommandManager.DownloadingStarted += ShowLoadingScreen;

            plugin.PluginCommandManager.UpdatingStarted -= ShowLoadingScreen;
            plugin.PluginCommandManager.UpdatingStarted += ShowLoadingScreen;

            // The share and checksum copies each drive their own visibility flag but write to the
            // same NotificationMessage.
            plugin.PluginCommandManager.PluginUrlCopiedToClipboardRaised -= DisplayShareNotification;
            plugin.PluginCommandManager.PluginUrlCopiedToClipboardRaised += DisplayShareNotification;

            plugin.PluginCommandManager.PluginChecksumCopiedToClipboardRaised -= DisplayChecksumNotification;
            plugin.PluginCommandManager.PluginChecksumCopiedToClipboardRaised += DisplayChecksumNotification;
        }


        #region Properties

        /// <summary>
        /// This is fixed for the lifetime of the view model. A plugin change refreshes the values
        /// read from it, not the reference itself.
        /// </summary>
        public Model.Plugin CurrentPlugin { get; }

        public string IconUrl { get; private set; }

        public string Title { get; private set; }

        public string Name { get; private set; }

        public PluginCategories PluginCategories { get; private set; }

        public string DeveloperName { get; private set; }

        public string Description { get; private set; }

        public string Changelog { get; private set; }

        public string RepositoryName { get; private set; }

        public string LatestChecksum { get; private set; }

        public string LatestChecksumShorten { get; private set; }

        public string LatestVersionNumber { get; private set; }

        public string LatestVersionReleaseDate { get; private set; }

        public string DownloadCount { get; private set; }

        /// <summary>
        /// DownloadCount holds the compact form for display, while this keeps the full number as
        /// plain text.
        /// </summary>
        public string RealDownloadCount { get; private set; }

        public string Pricing { get; private set; }

        public bool IsPlugin { get; private set; }

        public bool IsExternalNavigation { get; private set; }

        public bool IsDownloaded
        {
            get => _isDownloaded;
            private set
            {
                _isDownloaded = value;
                OnPropertyChanged("IsDownloaded");
            }
        }

        public bool CanInstall
        {
            get => _canInstall;
            private set
            {
                _canInstall = value;
                OnPropertyChanged("CanInstall");
            }
        }

        public bool CanUpdate
        {
            get => _canUpdate;
            private set
            {
                _canUpdate = value;
                OnPropertyChanged("CanUpdate");
            }
        }

        public bool CanBeUpdated
        {
            get => _canBeUpdated;
            private set
            {
                _canBeUpdated = value;
                OnPropertyChanged("CanBeUpdated");
            }
        }

        public bool CanUninstall
        {
            get => _canUninstall;
            private set
            {
                _canUninstall = value;
                OnPropertyChanged("CanUninstall");
            }
        }

        public bool CanDownload
        {
            get => _canDownload;
            private set
            {
                _canDownload = value;
                OnPropertyChanged("CanDownload");
            }
        }

        public bool CanOpenFilePath
        {
            get => _canOpenFilePath;
            private set
            {
                _canOpenFilePath = value;
                OnPropertyChanged("CanOpenFilePath");
            }
        }

        /// <summary>
        /// This is derived from LoadingMessage, so any non-empty message turns loading on and an
        /// empty or null one turns it off.
        /// </summary>
        public bool IsLoading => !string.IsNullOrEmpty(LoadingMessage);

        public string LoadingMessage
        {
            get => _loadingMessage;
            set
            {
                _loadingMessage = value;
                OnPropertyChanged("LoadingMessage");
                // IsLoading has no setter of its own, so the LoadingMessage setter raises both
                // names to keep bindings on IsLoading current.
                OnPropertyChanged("IsLoading");
            }
        }

        public bool IsShareNotificationVisible
        {
            get => _isShareNotificationVisible;
            set
            {
                _isShareNotificationVisible = value;
                OnPropertyChanged("IsShareNotificationVisible");
            }
        }

        public bool IsChecksumNotificationVisible
        {
            get => _isChecksumNotificationVisible;
            set
            {
                _isChecksumNotificationVisible = value;
                OnPropertyChanged("IsChecksumNotificationVisible");
            }
        }

        public string NotificationMessage
        {
            get => _notificationMessage;
            set
            {
                _notificationMessage = value;
                OnPropertyChanged("NotificationMessage");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The loading message is cleared first, so a finished install, update or download ends the
        /// loading state before the fields are rebuilt.
        /// </summary>
        private void OnPluginChanged(object sender, PluginEventArgs e)
        {
            LoadingMessage = string.Empty;
            InitializeFields();
        }

        /// <summary>
        /// This runs once in the constructor and again on every plugin change. Among the values set
        /// here, only IsDownloaded, CanBeUpdated and the Can* flags raise change notifications.
        /// </summary>
        private void InitializeFields()
        {
            Title = string.Format(StringResources.PluginDetailsView_WindowTitle, CurrentPlugin.Name);
            IconUrl = CurrentPlugin.Icon.MediaUrl;
            Name = CurrentPlugin.Name;
            PluginCategories = CurrentPlugin.PluginCategories;
            DeveloperName = CurrentPlugin.Developer.Name;
            Description = CurrentPlugin.Description;
            // A repository without a display name shows the Value_Undefined text instead of null.
            RepositoryName = CurrentPlugin.Repository.DisplayName ?? StringResources.Value_Undefined;
            Changelog = CurrentPlugin.LatestVersion.Changelog;
            LatestChecksum = CurrentPlugin.LatestVersion.FileHash ?? StringResources.Value_NotApplicable;
            // The short form keeps the first four and last four characters of the hash. For
            // example, "0123456789ab" becomes "0123...89ab". A null or empty hash gives
            // Value_NotApplicable, the same text LatestChecksum falls back to for null.
            LatestChecksumShorten = !string.IsNullOrEmpty(CurrentPlugin.LatestVersion.FileHash)
                ? LatestChecksum.Substring(0, 4) + "..." + LatestChecksum.Substring(LatestChecksum.Length - 4)
                : StringResources.Value_NotApplicable;
            LatestVersionNumber = CurrentPlugin.LatestVersion.VersionNumber;
            LatestVersionReleaseDate = CurrentPlugin.LatestVersion.ReleaseDate;
            CanBeUpdated = CurrentPlugin.CanBeUpdated;
            DownloadCount = CurrentPlugin.DownloadCount.FormatCompactNumber();
            RealDownloadCount = CurrentPlugin.DownloadCount.ToString();
            Pricing = CurrentPlugin.Pricing.Name;

            IsExternalNavigation = CurrentPlugin.LatestVersion.IsNavigationLink;
            // A navigation link is never treated as an installable plugin, even when the plugin
            // itself reports IsPlugin.
            IsPlugin = CurrentPlugin.IsPlugin && !IsExternalNavigation;

            IsDownloaded = CurrentPlugin.IsDownloaded;
            // Install is offered only while no manifest exists and uninstall only once one does,
            // so at most one of the two is true. For example, an installed plugin that is not a
            // link gets CanInstall false and CanUninstall true, and CanUpdate follows its
            // CanBeUpdated.
            CanInstall = CurrentPlugin.PluginManifest == null && IsPlugin & !IsExternalNavigation;
            CanUpdate = CurrentPlugin.CanBeUpdated && IsPlugin && !IsExternalNavigation;
            CanUninstall = CurrentPlugin.PluginManifest != null && IsPlugin && !IsExternalNavigation;
            // Downloading applies to entries that are not plugins, such as standalone files, as
            // long as they are not navigation links.
            CanDownload = !CurrentPlugin.IsPlugin && !IsExternalNavigation;
            // A non-plugin can be opened once it is downloaded. A plugin can be opened only when
            // its manifest records a non-empty file path, and the ?. makes a missing manifest
            // count as no path.
            CanOpenFilePath = (CurrentPlugin.IsPlugin == false && IsDownloaded)
                              || (CurrentPlugin.IsPlugin &&
                                  !string.IsNullOrEmpty(CurrentPlugin.PluginManifest?.PluginFilePath) &&
                                  !IsExternalNavigation);
        }

        /// <summary>
        /// The message comes from e.Plugin rather than CurrentPlugin. A plugin with no manifest
        /// shows the install text, one with a manifest shows the update text, and a non-plugin
        /// shows the download text.
        /// </summary>
        private void ShowLoadingScreen(object sender, PluginEventArgs e)
        {
            var plugin = e.Plugin;

            LoadingMessage = (plugin.IsPlugin
                ? plugin.PluginManifest == null
                    ? StringResources.LoadingAction_Install
                    : StringResources.LoadingAction_Update
                : StringResources.LoadingAction_Download);

        }

        /// <summary>
        /// This turns the given flag on with the "Copied!" text, turns it off after 3.5 s, and
        /// clears the text one second later, 4.5 s after the copy. Each call runs its own timers,
        /// so an earlier call can hide or clear a notification that a later call just showed.
        /// </summary>
        private async void ShowNotification(Action<bool> setVisible)
        {
            setVisible(true);
            NotificationMessage = "Copied!";

            await Task.Delay(3500);

            setVisible(false);
            await Task.Delay(1000);

            NotificationMessage = string.Empty;
        }

        private void DisplayShareNotification(object sender, PluginEventArgs e)
        {
            // The lambda lets one timing routine drive whichever visibility property belongs to
            // the copy that happened.
            ShowNotification(v => IsShareNotificationVisible = v);
        }

        private void DisplayChecksumNotification(object sender, PluginEventArgs e)
        {
            ShowNotification(v => IsChecksumNotificationVisible = v);
        }

        #endregion
    }
}
