/*
 * View model for one store plugin, filled either by Newtonsoft.Json deserialization or, through
 * the second constructor, from a local package manifest. Configure must run after deserialization:
 * it builds pricing and category display, cleans the short description, sorts versions newest
 * first and fills CreatedAt when it is unset. Each read of LatestVersion re-sorts Versions and
 * also sets LatestUpdate and IsCompatible. CanBeUpdated compares that latest version with the
 * installed manifest version, and InitializeMenuItemsCommands uses it to build the context menu.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Newtonsoft.Json;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.AppStoreIntegration.Model
{
    public class Plugin : ViewModelBase
    {
        private ObservableCollection<MenuItem> _menuItems;
        private bool _hasBeenDeleted;
        private bool _hasBeenInstalled;
        private bool _hasBeenUpdated;
        private bool _isDuplicate;

        /// <summary>
        /// Gives the command manager, icon, version list and menu list non-null starting values,
        /// then clears the state flags through UpdatePluginState.
        /// </summary>
        public Plugin()
        {
            PluginCommandManager = new PluginCommandManager(this);

            if (Icon == null)
            {
                Icon = new PluginIcon();
            }

            if (Versions == null)
            {
                Versions = new List<PluginVersion>();
            }

            if (MenuItems == null)
            {
                MenuItems = new ObservableCollection<MenuItem>();
            }

            UpdatePluginState();
        }

        public Plugin(PluginPackageInfo pluginPackageInfo)
            : this()
        {
            CreateArtificialPluginInfo(pluginPackageInfo);
        }

        /// <summary>
        /// Marks the plugin artificial and copies the description into the short description, which
        /// is then cleaned and capped. The author becomes the developer, pricing is built as not
        /// paid for, and the repository shows the not-applicable text. PluginManifest is not set
        /// here, so CanBeUpdated stays false until it is assigned.
        /// </summary>
        private void CreateArtificialPluginInfo(PluginPackageInfo pluginPackageInfo)
        {
            IsArtificial = true;
            Name = pluginPackageInfo.PluginName;
            Description = pluginPackageInfo.Description;
            ShortDescription = pluginPackageInfo.Description;
            EnsureShortDescriptionIsValid();

            Developer = new PluginDeveloper { Name = pluginPackageInfo.Author };
            Pricing = new PricingFilter(false);
            Repository = new PluginRepository
            {
                Name = StringResources.NotApplicableValue,
                DisplayName = StringResources.NotApplicableValue
            };

            Icon = new PluginIcon();

            if (MenuItems == null)
            {
                MenuItems = new ObservableCollection<MenuItem>();
            }
        }

        public PluginCommandManager PluginCommandManager { get; private set; }

        public string Id { get; set; }

        public Guid NotificationId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string ShortDescription { get; set; }

        public string SupportUrl { get; set; }

        public string DownloadUrl { get; set; }

        public int DownloadCount { get; set; }

        public bool PaidFor { get; set; }

        public bool IsCompatible { get; set; }

        public bool IsArtificial { get; set; }

        public bool IsDownloaded { get; set; }

        public string DownloadedLocation { get; set; }

        /// <summary>
        /// Artificial plugins always count as plugins. Store plugins count only when their latest
        /// version reports a plugin installer, and never when they have no versions.
        /// </summary>
        public bool IsPlugin => !IsArtificial
            ? LatestVersion?.AppHasStudioPluginInstaller ?? false
            : true;

        /// <summary>
        /// Recomputed on every read, so it follows later changes to PluginManifest, Versions and
        /// HasBeenUpdated.
        /// </summary>
        public bool CanBeUpdated => PluginCanBeUpdated();

        /// <summary>
        /// These flags are set only through UpdatePluginState, and each set also notifies
        /// HasBeenChanged so bindings on the combined value refresh.
        /// </summary>
        public bool HasBeenInstalled
        {
            get => _hasBeenInstalled;
            private set
            {
                _hasBeenInstalled = value;
                OnPropertyChanged(nameof(HasBeenInstalled));
                OnPropertyChanged(nameof(HasBeenChanged));
            }
        }

        public bool HasBeenUpdated
        {
            get => _hasBeenUpdated;
            private set
            {
                _hasBeenUpdated = value;
                OnPropertyChanged(nameof(HasBeenUpdated));
                OnPropertyChanged(nameof(HasBeenChanged));
            }
        }

        public bool HasBeenDeleted
        {
            get => _hasBeenDeleted;
            private set
            {
                _hasBeenDeleted = value;
                OnPropertyChanged(nameof(HasBeenDeleted));
                OnPropertyChanged(nameof(HasBeenChanged));
            }
        }

        public bool IsDuplicate
        {
            get => _isDuplicate;
            private set
            {
                _isDuplicate = value;
                OnPropertyChanged(nameof(IsDuplicate));
                OnPropertyChanged(nameof(HasBeenChanged));
            }
        }

        public bool HasBeenChanged => HasBeenInstalled || HasBeenUpdated || HasBeenDeleted;

        public PluginIcon Icon { get; set; }

        public PluginDeveloper Developer { get; set; }

        public PluginPackageInfo PluginManifest { get; set; }

        public PluginRepository Repository { get; set; }

        public IEnumerable<PluginVersion> Versions { get; set; }

        /// <summary>
        /// Each read sorts Versions newest first and, as a side effect, updates LatestUpdate and
        /// IsCompatible.
        /// </summary>
        public PluginVersion LatestVersion => GetLatestVersion();

        public PluginCategories PluginCategories { get; set; }

        public PricingFilter Pricing { get; set; }

        /// <summary>
        /// Bound to the JSON field named categories; Configure resolves these ids to category
        /// records.
        /// </summary>
        [JsonProperty("categories")]
        public IEnumerable<int> CategoriesIds { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime LatestUpdate { get; set; }

        public ObservableCollection<MenuItem> MenuItems
        {
            get => _menuItems;

            set
            {
                _menuItems = value;
                OnPropertyChanged(nameof(MenuItems));
            }
        }

        /// <summary>
        /// Sets only the flag that matches the action and clears the others, and an action outside
        /// these five clears them all. Example: Installed makes HasBeenInstalled true and the other
        /// four false.
        /// </summary>
        public void UpdatePluginState(PluginState action = PluginState.Default)
        {
            HasBeenInstalled = action == PluginState.Installed;
            HasBeenUpdated = action == PluginState.Updated;
            HasBeenDeleted = action == PluginState.Deleted;
            IsDownloaded = action == PluginState.Downloaded;
            IsDuplicate = action == PluginState.Duplicated;
        }

        /// <summary>
        /// Builds the menu in a new collection and assigns it once, so a single MenuItems change
        /// fires. The order is open file, update (only when CanBeUpdated), then documentation,
        /// support and share (store plugins only), then uninstall. Call it after PluginManifest and
        /// Versions are set, because CanBeUpdated reads both.
        /// </summary>
        public void InitializeMenuItemsCommands()
        {
            var menuItems = new ObservableCollection<MenuItem>();

            menuItems.Add(new MenuItem
            {
                Header = StringResources.Plugin_MenuItem_OpenFile,
                Command = PluginCommandManager.OpenFileLocationCommand
            });

            if (CanBeUpdated)
            {
                menuItems.Add(new MenuItem
                {
                    Header = StringResources.Plugin_MenuItem_Update,
                    Command = PluginCommandManager.UpdatePluginCommand
                });
            }

            if (!IsArtificial)
            {
                menuItems.Add(new MenuItem
                {
                    Header = StringResources.Plugin_MenuItem_Documentation,
                    Command = PluginCommandManager.NavigateToDocumentationCommand
                });

                menuItems.Add(new MenuItem
                {
                    Header = StringResources.Plugin_MenuItem_Support,
                    Command = PluginCommandManager.NavigateToSupportCommand
                });

                menuItems.Add(new MenuItem
                {
                    Header = StringResources.Plugin_MenuItem_Share,
                    Command = PluginCommandManager.SharePluginCommand
                });
            }

            menuItems.Add(new MenuItem
            {
                Header = StringResources.Plugin_MenuItem_Uninstall,
                Command = PluginCommandManager.DeletePluginCommand
            });

            MenuItems = menuItems;
        }

        public void Configure(IEnumerable<CategoryDetails> pluginCategories)
        {
            Pricing = new PricingFilter(PaidFor);
            PluginCategories = new PluginCategories(CategoriesIds, pluginCategories);

            if (!string.IsNullOrEmpty(ShortDescription))
            {
                EnsureShortDescriptionIsValid();
            }

            if (Versions == null)
            {
                return;
            }

            // With two or more versions the list is replaced by a newest-first collection; a
            // single version keeps its original collection.
            if (Versions.Count() > 1)
            {
                var versions = new List<PluginVersion>();
                versions.AddRange(Versions.OrderByDescending(version => version.Version));

                Versions = new BatchObservableCollection<PluginVersion>(versions);
            }

            // Called for its side effects: it sets LatestUpdate and IsCompatible from the newest
            // version.
            GetLatestVersion();

            // A creation year of 2000 or earlier is treated as unset. CreatedAt then comes from
            // the oldest version.
            if (CreatedAt.Year <= 2000)
            {
                GetFirstVersionInfo();
            }
        }

        /// <summary>
        /// The last item of a newest-first ordering is the lowest version, and its publish date
        /// becomes CreatedAt; with no versions, CreatedAt is left as it was.
        /// </summary>
        private void GetFirstVersionInfo()
        {
            var firstVersion =
                Versions.OrderByDescending(version => version.Version).LastOrDefault();

            if (firstVersion == null)
            {
                return;
            }

            CreatedAt = firstVersion.PublishedAt;
        }

        /// <summary>
        /// With no versions it returns null and marks the plugin incompatible; otherwise it copies
        /// the newest version's publish date into LatestUpdate and marks the plugin compatible.
        /// </summary>
        private PluginVersion GetLatestVersion()
        {
            var latestVersion = Versions.OrderByDescending(v => v.Version).FirstOrDefault();

            if (latestVersion == null)
            {
                IsCompatible = false;
                return latestVersion;
            }

            LatestUpdate = latestVersion.PublishedAt;
            IsCompatible = true;

            return latestVersion;
        }

        /// <summary>
        /// Strips tabs, line feeds and carriage returns, then trims; null becomes empty. Text of up
        /// to 353 characters is kept as is, and longer text is cut to 350 characters plus three
        /// dots. Example: 400 characters become 353.
        /// </summary>
        private void EnsureShortDescriptionIsValid()
        {
            ShortDescription = Regex.Replace(ShortDescription ?? string.Empty, @"\t|\n|\r", string.Empty)
                .Trim();

            if (ShortDescription.Length > 353)
            {
                ShortDescription = ShortDescription.Substring(0, 350) + "...";
            }
        }

        private bool PluginCanBeUpdated()
        {
            if (HasBeenUpdated)
            {
                return false;
            }

            if (PluginManifest?.Version == null)
            {
                return false;
            }

            var latestVersionNumber =
                LatestVersion?.Version ?? new Version("0.0.0.0");

            var version = PluginManifest.Version;

            return version < latestVersionNumber;
        }
    }
}
