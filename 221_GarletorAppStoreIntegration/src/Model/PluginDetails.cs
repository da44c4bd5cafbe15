/*
 * Bindable model of one app store plugin: catalog data such as versions, ratings, developer and
 * media sits beside UI flags and tooltips whose setters mostly raise PropertyChanged only on real
 * changes. Each command is created on first access and only raises a matching event carrying this
 * instance, so the subscriber performs the delete, install, update, share or navigation. A
 * download moves through ShowDownloadStarted and then UpdateFinished or ResetUIMessages, which
 * switch the downloading, enabled and update flags together; ShowDownloadStarted and
 * ResetUIMessages also report the NotificationId through UiMessagesReset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginDetails : BaseModel, IPluginDetails
    {
        public delegate void DeleteEventRaiser(PluginDetails selectedPlugin);

        public delegate void InstallPluginEventRaiser(PluginDetails selectedPlugin);

        public delegate void NavigateEventRaiser(PluginDetails selectedPlugin);

        public delegate void SharePluginEventRaiser(PluginDetails selectedPlugin);
        /// <summary>
        /// Receives the plugin's NotificationId and whether a download is now running: true from
        /// ShowDownloadStarted, false from ResetUIMessages.
        /// </summary>
        public delegate void UiResetHandler(Guid notificationId, bool isDownloading);

        /// <summary>
        /// Returns a Task so UpdatePlugin can await the handler; with several subscribers, Invoke
        /// returns only the last handler's Task.
        /// </summary>
        public delegate Task UpdateEventRaiser(PluginDetails selectedPlugin);
        private ICommand _deletePluginCommand;
        private string _shareTooltip;

        private string _description;

        private string _downloadToolTip;

        private string _supportTooltip;

        private string _documentationTooltip;

        private bool _finishedDownload;

        private bool _hasUpdates;

        private PluginIcon _icon;

        private ICommand _installPluginCommand;

        private bool _isDownloadEnabled;

        private bool _isDownloading;

        private bool _isNavigationEnabled;

        private bool _isPlugin;

        /// <summary>
        /// Starts true, so a plugin counts as compatible until told otherwise.
        /// </summary>
        private bool _isPluginCompatible = true;

        private bool _isPrivate;
        private ICommand _sharePluginCommand;

        private bool _isUpdateVisible;

        private ICommand _navigateToPluginPageCommand;

        private Guid _notificationId;

        private string _pricing;

        private string _redirectToolTip;

        private string _repositoryName;

        private string _successToolTip;

        private ICommand _updatePluginCommand;

        private string _updateTooltip;

        public event DeleteEventRaiser DeleteCommandRaised;

        public event InstallPluginEventRaiser InstallCommandRaised;

        public event SharePluginEventRaiser ShareCommandRaised;

        public event NavigateEventRaiser NavigateCommandRaised;

        public event UpdateEventRaiser UpdateCommandRaised;

        public event UiResetHandler UiMessagesReset;

        public List<int> Categories { get; set; }

        public bool ComesFromDALDAVELAppStore { get; set; }

        public int CommentCount { get; set; }

        /// <summary>
        /// Cached so bindings always get the same command; the command parameter is ignored and the
        /// event carries this instance.
        /// </summary>
        public ICommand DeletePluginCommand
            => _deletePluginCommand ?? (_deletePluginCommand = new RelayCommand<object>(DeletePlugin));

        public string Description
        {
            get => _description;
            set
            {
                if (_description == value)
                {
                    return;
                }

                // The stripped text is stored, so the equality check above compares a new raw
                // value with stripped text; re-assigning the same raw HTML runs the stripping and
                // the notification again.
                _description = RemoveTargetFromLink(value);
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Finds each anchor element that has a target attribute and deletes a target="_blank" or
        /// target="blank" attribute from it, so &lt;a href="x" target="_blank"&gt;Docs&lt;/a&gt;
        /// becomes &lt;a href="x"&gt;Docs&lt;/a&gt;, while other target values stay. Without
        /// RegexOptions.Singleline the lazy .*? does not cross newlines, so an anchor whose text
        /// spans lines is left as is.
        /// </summary>
        private string RemoveTargetFromLink(string value)
        {
            var r = new Regex("<a\\b[^>]*target\\b[^>]*>(.*?)</a>");
            var matchesOriginal = r.Matches(value);
            foreach (Match match in matchesOriginal)
            {
                var matchValue = match.Value;
                var updatedValue = Regex.Replace(match.Value, " target=\"_?blank\"", "");
                // String.Replace swaps every occurrence of the matched anchor, so identical
                // anchors are all handled on the first pass and later identical matches find
                // nothing left to replace.
                value = value.Replace(matchValue, updatedValue);
            }

            return value;
        }

        public DeveloperDetails Developer { get; set; }

        public int DownloadCount { get; set; }

        public string DownloadToolTip
        {
            get => _downloadToolTip;
            set
            {
                if (_downloadToolTip == value)
                {
                    return;
                }

                _downloadToolTip = value;
                OnPropertyChanged(nameof(DownloadToolTip));
            }
        }
        public string ShareTooltip
        {
            get => _shareTooltip;
            set
            {
                if (_shareTooltip == value)
                {
                    return;
                }

                _shareTooltip = value;
                OnPropertyChanged(nameof(ShareTooltip));
            }
        }

        public string DownloadUrl { get; set; }

        public bool FinishedDownload
        {
            get => _finishedDownload;
            set
            {
                if (_finishedDownload == value)
                {
                    return;
                }

                _finishedDownload = value;
                OnPropertyChanged(nameof(FinishedDownload));
            }
        }

        public bool HasUpdates
        {
            get => _hasUpdates;
            set
            {
                if (_hasUpdates == value)
                {
                    return;
                }

                _hasUpdates = value;
                OnPropertyChanged(nameof(HasUpdates));
            }
        }

        /// <summary>
        /// Unlike most setters here, raises PropertyChanged on every assignment, even for the same
        /// icon.
        /// </summary>
        public PluginIcon Icon
        {
            get => _icon;
            set
            {
                _icon = value;
                OnPropertyChanged(nameof(Icon));
            }
        }

        public string Id { get; set; }

        public Version InstalledVersion { get; set; }

        /// <summary>
        /// Like the other commands, built once on first access and only raising its event; the
        /// install itself is left to the subscriber.
        /// </summary>
        public ICommand InstallPluginCommand
            => _installPluginCommand ?? (_installPluginCommand = new RelayCommand<object>(InstallPlugin));

        public ICommand SharePluginCommand =>
            _sharePluginCommand ?? (_sharePluginCommand = new RelayCommand(SharePlugin));

        private void SharePlugin() => ShareCommandRaised?.Invoke(this);

        public bool IsDownloadEnabled
        {
            get => _isDownloadEnabled;
            set
            {
                if (_isDownloadEnabled == value)
                {
                    return;
                }

                _isDownloadEnabled = value;
                OnPropertyChanged(nameof(IsDownloadEnabled));
            }
        }

        public bool IsDownloading
        {
            get => _isDownloading;
            set
            {
                if (_isDownloading == value)
                {
                    return;
                }

                _isDownloading = value;
                OnPropertyChanged(nameof(IsDownloading));
            }
        }

        public bool IsNavigationEnabled
        {
            get => _isNavigationEnabled;
            set
            {
                if (_isNavigationEnabled == value)
                {
                    return;
                }

                _isNavigationEnabled = value;
                OnPropertyChanged(nameof(IsNavigationEnabled));
            }
        }

        public bool IsPlugin
        {
            get => _isPlugin;
            set
            {
                if (_isPlugin == value)
                {
                    return;
                }

                _isPlugin = value;
                OnPropertyChanged(nameof(IsPlugin));
            }
        }

        public bool IsPluginCompatible
        {
            get => _isPluginCompatible;
            set
            {
                if (_isPluginCompatible == value)
                {
                    return;
                }

                _isPluginCompatible = value;
                OnPropertyChanged(nameof(IsPluginCompatible));
            }
        }

        public bool IsPrivate
        {
            get => _isPrivate;
            set
            {
                if (_isPrivate == value)
                {
                    return;
                }

                _isPrivate = value;
                OnPropertyChanged(nameof(IsPrivate));
            }
        }

        public bool IsUpdateVisible
        {
            get => _isUpdateVisible;
            set
            {
                if (_isUpdateVisible == value)
                {
                    return;
                }

                _isUpdateVisible = value;
                OnPropertyChanged(nameof(IsUpdateVisible));
            }
        }

        public PluginVersion LatestVersionOnAppstore { get; set; }

        public string ManifestPluginName { get; set; }

        public List<PluginIcon> Media { get; set; }

        public string Name { get; set; }

        public ICommand NavigateToPluginPageCommand
            => _navigateToPluginPageCommand ?? (_navigateToPluginPageCommand = new RelayCommand(Navigate));

        public Guid NotificationId
        {
            get => _notificationId;
            set
            {
                if (_notificationId == value)
                {
                    return;
                }

                _notificationId = value;
                OnPropertyChanged(nameof(NotificationId));
            }
        }

        public bool PaidFor { get; set; }

        public string Path { get; set; }

        public string Pricing
        {
            // An explicitly assigned price text wins; while none is set, or after null is
            // assigned, the text follows PaidFor, so PaidFor true gives PaymentPaid. Changing
            // PaidFor raises no notification, so bound Pricing text refreshes only when Pricing
            // itself is set.
            get => _pricing ?? (PaidFor ? PluginResources.PaymentPaid : PluginResources.PaymentFree);
            set
            {
                _pricing = value;
                OnPropertyChanged(nameof(Pricing));
            }
        }

        public RatingDetails RatingSummary { get; set; }

        public string RedirectToolTip
        {
            get => _redirectToolTip;
            set
            {
                if (_redirectToolTip == value)
                {
                    return;
                }

                _redirectToolTip = value;
                OnPropertyChanged(nameof(RedirectToolTip));
            }
        }

        public string RepositoryName
        {
            get => _repositoryName;
            set
            {
                if (_repositoryName == value)
                {
                    return;
                }

                _repositoryName = value;
                OnPropertyChanged(nameof(RepositoryName));
            }
        }

        public string SuccessToolTip
        {
            get => _successToolTip;
            set
            {
                if (_successToolTip == value)
                {
                    return;
                }

                _successToolTip = value;
                OnPropertyChanged(nameof(SuccessToolTip));
            }
        }

        public string SupportText { get; set; }

        public ICommand UpdatePluginCommand
            => _updatePluginCommand ?? (_updatePluginCommand = new RelayCommand<object>(UpdatePlugin));

        public string UpdateTooltip
        {
            get => _updateTooltip;
            set
            {
                if (_updateTooltip == value)
                {
                    return;
                }

                _updateTooltip = value;
                OnPropertyChanged(nameof(UpdateTooltip));
            }
        }

        public List<PluginVersion> Versions { get; set; }

        /// <summary>
        /// Average overall rating, or zero when there is no rating summary.
        /// </summary>
        public decimal TopRated => RatingSummary?.AverageOverallRating ?? decimal.Zero;

        public int ReviewCount
        {
            get
            {
                // The first space-separated word of the review text is the count, but only when
                // there are at least two words: "12 reviews" gives 12, while a lone "12" or "many
                // reviews" gives 0.
                var reviews = RatingSummary?.Reviews?.Split(' ');

                var reviewCount = 0;
                if (reviews != null && reviews.Length > 1)
                {
                    _ = int.TryParse(reviews[0], out reviewCount);
                }

                return reviewCount;
            }
        }

        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// Creation time of the newest version, found by ordering on CreatedAt descending; an empty
        /// list gives null.
        /// </summary>
        public DateTime? LastUpdated => Versions.OrderByDescending(x => x.CreatedAt).FirstOrDefault()?.CreatedAt;

        public string SupportTooltip
        {
            get => _supportTooltip;
            set
            {
                if (_supportTooltip == value)
                {
                    return;
                }

                _supportTooltip = value;
                OnPropertyChanged(nameof(SupportTooltip));
            }
        }

        public string DocumentationTooltip
        {
            get => _documentationTooltip;
            set
            {
                if (_documentationTooltip == value)
                {
                    return;
                }

                _documentationTooltip = value;
                OnPropertyChanged(nameof(DocumentationTooltip));
            }
        }

        /// <summary>
        /// The caller name comes from CallerMemberName and is compared by name only, so a method
        /// called UpdatePlugin in any class also makes the update option visible again before the
        /// download state is cleared and false is reported.
        /// </summary>
        public void ResetUIMessages([CallerMemberName] string callerMethodName = null)
        {
            if (callerMethodName == nameof(UpdatePlugin))
            {
                IsUpdateVisible = true;
            }

            IsDownloading = false;
            IsDownloadEnabled = true;
            UiMessagesReset?.Invoke(NotificationId, false);
        }

        /// <summary>
        /// Disables download and hides the update option while the download runs, fills
        /// DownloadToolTip by formatting the resource with Name, and reports true so listeners know
        /// a download is running.
        /// </summary>
        public void ShowDownloadStarted()
        {
            IsDownloading = true;
            IsDownloadEnabled = false;
            IsUpdateVisible = false;
            DownloadToolTip = string.Format(PluginResources.DownloadToolTip, Name);
            UiMessagesReset?.Invoke(NotificationId, true);
        }

        /// <summary>
        /// Marks the download done and clears HasUpdates, but leaves IsDownloadEnabled false and
        /// raises no UiMessagesReset; within this class only ResetUIMessages sets IsDownloadEnabled
        /// back to true.
        /// </summary>
        public void UpdateFinished()
        {
            FinishedDownload = true;
            IsDownloading = false;
            HasUpdates = false;
            IsUpdateVisible = false;
            SuccessToolTip = string.Format(PluginResources.SuccessToolTip, Name);
        }

        /// <summary>
        /// Command parameters are ignored here and in InstallPlugin; the event always carries this
        /// instance.
        /// </summary>
        private void DeletePlugin(object param) => DeleteCommandRaised?.Invoke(this);

        private void InstallPlugin(object obj) => InstallCommandRaised?.Invoke(this);

        private void Navigate() => NavigateCommandRaised?.Invoke(this);

        /// <summary>
        /// Awaits the subscriber's Task, or Task.CompletedTask when there is no subscriber, so
        /// invoking the command without a handler does nothing.
        /// </summary>
        private async void UpdatePlugin(object obj)
        {
            await (UpdateCommandRaised?.Invoke(this) ?? Task.CompletedTask);
        }
    }
}
