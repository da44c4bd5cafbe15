/*
 * Flattens one plugin model into display properties and action flags for a details view, and
 * recomputes them whenever the plugin's command manager reports a change. The constructor runs
 * InitializeFields once and then subscribes OnPluginChanged, which reruns the same method. The
 * boolean flags raise property-change notifications through ViewModelBase, so bound controls can
 * enable or hide install, update, uninstall, download and open-folder actions.
 */
using Garletor.AppStoreIntegration.Extensions;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class PluginDetailsViewModel : ViewModelBase
    {
        #region Fields
        private bool _canBeUpdated;
        private bool _isDownloaded;
        private bool _canInstall;
        private bool _canUpdate;
        private bool _canUninstall;
        private bool _canDownload;
        private bool _canOpenFilePath;
        #endregion

        #region Constructors
        /// <summary>
        /// The handler is attached to the plugin's command manager, so this view model stays
        /// reachable from that manager for as long as the manager lives.
        /// </summary>
        public PluginDetailsViewModel(Plugin plugin)
        {
            CurrentPlugin = plugin;
            InitializeFields();

            plugin.PluginCommandManager.PluginChangedCommandRaised -= OnPluginChanged;
            plugin.PluginCommandManager.PluginChangedCommandRaised += OnPluginChanged;
        } 
        #endregion

        #region Properties
        public Plugin CurrentPlugin { get; }
        public string IconUrl { get; private set; }
        public string Title { get; private set; }
        public string Name { get; private set; }
        public PluginCategories PluginCategories { get; private set; }
        public string DeveloperName { get; private set; }
        public string Description { get; private set; }
        public string Changelog { get; private set; }
        public string RepositoryName { get; private set; }
        public string LatestChecksum { get; private set; }
        public string LatestVersionNumber { get; private set; }
        public string LatestVersionReleaseDate { get; private set; }
        public string DownloadCount { get; private set; }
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
        #endregion

        #region Methods
        /// <summary>
        /// Every change notification rebuilds all properties from CurrentPlugin rather than only
        /// the one that changed.
        /// </summary>
        private void OnPluginChanged(object sender, PluginEventArgs e)
        {
            InitializeFields();
        }

        /// <summary>
        /// Copies values from CurrentPlugin and derives the action flags; IsPlugin must be set
        /// before the flags below that read it.
        /// </summary>
        private void InitializeFields()
        {
            Title = string.Format(StringResources.PluginDetailsView_WindowTitle, CurrentPlugin.Name);
            IconUrl = CurrentPlugin.Icon.MediaUrl;
            Name = CurrentPlugin.Name;
            PluginCategories = CurrentPlugin.PluginCategories;
            // Missing values fall back: developer name to empty, repository to the undefined text,
            // checksum to the not-applicable text.
            DeveloperName = CurrentPlugin.Developer.Name ?? "";
            Description = CurrentPlugin.Description;
            RepositoryName = CurrentPlugin.Repository.DisplayName ?? StringResources.UndefinedValue;
            Changelog = CurrentPlugin.LatestVersion.Changelog;
            LatestChecksum = CurrentPlugin.LatestVersion.FileHash ?? StringResources.NotApplicableValue;
            LatestVersionNumber = CurrentPlugin.LatestVersion.VersionNumber;
            LatestVersionReleaseDate = CurrentPlugin.LatestVersion.ReleaseDate;
            CanBeUpdated = CurrentPlugin.CanBeUpdated;
            // DownloadCount holds the compact formatted number for display, while
            // RealDownloadCount keeps the full integer text of the same count.
            DownloadCount = CurrentPlugin.DownloadCount.FormatCompactNumber();
            RealDownloadCount = CurrentPlugin.DownloadCount.ToString();
            Pricing = CurrentPlugin.Pricing.Name;
            IsExternalNavigation = CurrentPlugin.LatestVersion.IsNavigationLink;
            // A navigation-link entry is never treated as a plugin, even when the model marks it
            // as one.
            IsPlugin = CurrentPlugin.IsPlugin && !IsExternalNavigation;
            IsDownloaded = CurrentPlugin.IsDownloaded;
            // Install needs no manifest yet and uninstall needs one, so for an installable plugin
            // exactly one of the two is true. For example, an external link entry ends with
            // IsPlugin, CanInstall, CanUpdate, CanUninstall and CanDownload all false.
            CanInstall = CurrentPlugin.PluginManifest == null && IsPlugin & !IsExternalNavigation;
            CanUpdate = CurrentPlugin.CanBeUpdated && IsPlugin && !IsExternalNavigation;
            CanUninstall = CurrentPlugin.PluginManifest != null && IsPlugin && !IsExternalNavigation;
            CanDownload = !CurrentPlugin.IsPlugin && !IsExternalNavigation;
            // Non-plugin items can open their folder once downloaded; plugins need a non-empty
            // file path in their manifest.
            CanOpenFilePath = (!CurrentPlugin.IsPlugin && IsDownloaded) || (CurrentPlugin.IsPlugin && !string.IsNullOrEmpty(CurrentPlugin.PluginManifest?.PluginFilePath) && !IsExternalNavigation);
        }
        #endregion
    }
}
