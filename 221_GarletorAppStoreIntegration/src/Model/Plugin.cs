/*
 * View model for one app store entry, filled either from the store's JSON listing or, through the
 * PluginPackageInfo constructor, from a local package as an "artificial" entry. Configure
 * normalizes listing data: it sets pricing, resolves category ids, cleans the short description,
 * sorts versions newest first and fills a missing creation date. UpdatePluginState sets the change
 * flags, and their setters also raise HasBeenChanged. InitializeMenuItemsCommands and
 * InitializeInstalledTags rebuild the UI collections from the current state, so they should run
 * after Repository, PluginManifest and Versions are set. LatestVersion is recomputed on every read
 * and also writes IsCompatible and LatestUpdate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Newtonsoft.Json;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.AppStoreIntegration.Model
{
	public class Plugin : ViewModelBase
	{
		// The options menu's items (MenuItems, made by InitializeMenuItemsCommands), held as objects so that the model
		// loads where WPF doesn't (the store's listing is read into it).
		private ObservableCollection<object> _menuItems;
		private ObservableCollection<InstalledPluginTag> _tags;
		private bool _isDuplicate;
		private bool _hasBeenInstalled;
		private bool _hasBeenUpdated;
		private bool _hasBeenDeleted;

		public Plugin()
		{
			// Each plugin owns its command manager, built around this instance, so commands such
			// as update or delete act on this entry.
			this.PluginCommandManager = new PluginCommandManager(this, new ProcessStarter());

			// These defaults run before JSON deserialization assigns properties, so a listing that
			// supplies Icon or Versions replaces them.
			Icon ??= new PluginIcon();

			Versions ??= new List<PluginVersion>();

			MenuItems ??= new ObservableCollection<object>();
			// With the default argument all five state flags become false and their change
			// notifications are raised.
			UpdatePluginState();
		}

		public Plugin(PluginPackageInfo pluginPackageInfo)
			: this()
		{
			CreateArtificialPluginInfo(pluginPackageInfo);
		}

		private void CreateArtificialPluginInfo(PluginPackageInfo pluginPackageInfo)
		{
			IsArtificial = true;

			Name = pluginPackageInfo.PluginName;
			Description = pluginPackageInfo.Description;
			// The short description starts as the full description and is then stripped of line
			// breaks and cut to at most 353 characters.
			ShortDescription = pluginPackageInfo.Description;
			EnsureShortDescriptionIsValid();

			Developer = new PluginDeveloper
			{
				Name = pluginPackageInfo.Author
			};

			// False is the same argument Configure passes when PaidFor is false.
			Pricing = new PricingFilter(false);
			Repository = new PluginRepository
			{
				Name = StringResources.Value_NotApplicable,
				DisplayName = StringResources.Value_NotApplicable
			};

			Icon = new PluginIcon();

			MenuItems ??= new ObservableCollection<object>();
		}

		/// <summary>
		/// Both flags need a Repository whose IsOfficialRepository is false, and a null Repository
		/// gives false. IsArtificial decides which one holds, so InitializeInstalledTags adds at
		/// most one of the two repository tags.
		/// </summary>
		public bool ShowOfficialRepository => Repository?.IsOfficialRepository == false && !IsArtificial;

		public bool ShowArtificialRepository => Repository?.IsOfficialRepository == false && IsArtificial;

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
		/// An artificial entry always counts as a plugin. A listed one needs a latest version with
		/// the installer flag, so an empty Versions gives false.
		/// </summary>
		public bool IsPlugin
		{
			get
			{
				if (IsArtificial)
				{
					return true;
				}

				return LatestVersion?.AppHasStudioPluginInstaller == true;
			}
		}

		/// <summary>
		/// Recomputed on every read, so it reflects the current manifest, versions and
		/// HasBeenUpdated.
		/// </summary>
		public bool CanBeUpdated
		{
			get
			{
				return PluginCanBeUpdated();
			}
		}

		/// <summary>
		/// The setter also raises HasBeenChanged because that property is computed and has no
		/// setter of its own to notify.
		/// </summary>
		public bool HasBeenInstalled
		{
			get { return _hasBeenInstalled; }
			private set
			{
				_hasBeenInstalled = value;
				OnPropertyChanged("HasBeenInstalled");
				OnPropertyChanged("HasBeenChanged");
			}
		}

		public bool HasBeenUpdated
		{
			get { return _hasBeenUpdated; }
			private set
			{
				_hasBeenUpdated = value;
				OnPropertyChanged("HasBeenUpdated");
				OnPropertyChanged("HasBeenChanged");
			}
		}

		public bool HasBeenDeleted
		{
			get { return _hasBeenDeleted; }
			private set
			{
				_hasBeenDeleted = value;
				OnPropertyChanged("HasBeenDeleted");
				OnPropertyChanged("HasBeenChanged");
			}
		}

		public bool IsDuplicate
		{
			get { return _isDuplicate; }
			private set
			{
				_isDuplicate = value;
				OnPropertyChanged("IsDuplicate");
				OnPropertyChanged("HasBeenChanged");
			}
		}

		/// <summary>
		/// IsDuplicate and IsDownloaded take no part here, so only install, update or delete
		/// produce the restart tag.
		/// </summary>
		public bool HasBeenChanged => HasBeenInstalled || HasBeenUpdated || HasBeenDeleted;

		public PluginIcon Icon { get; set; }
		public PluginDeveloper Developer { get; set; }
		public PluginPackageInfo PluginManifest { get; set; }
		public PluginRepository Repository { get; set; }
		public IEnumerable<PluginVersion> Versions { get; set; }
		/// <summary>
		/// Each read sorts Versions, so a null Versions makes the read throw. It also overwrites
		/// IsCompatible and LatestUpdate.
		/// </summary>
		public PluginVersion LatestVersion { get { return GetLatestVersion(); } }
		public PluginCategories PluginCategories { get; set; }
		public PricingFilter Pricing { get; set; }

		/// <summary>
		/// The listing gives category ids under "categories", and Configure turns them into
		/// CategoryDetails through PluginCategories.
		/// </summary>
		[JsonProperty("categories")]
		public IEnumerable<int> CategoriesIds { get; set; }

		public DateTime CreatedAt { get; set; }
		public DateTime LatestUpdate { get; set; }

		/// <summary>
		/// Replacing the whole collection raises one change notification, which is how
		/// InitializeMenuItemsCommands refreshes the menu.
		/// </summary>
		public ObservableCollection<object> MenuItems
		{
			get { return _menuItems; }
			set
			{
				_menuItems = value;
				OnPropertyChanged("MenuItems");
			}
		}

		public ObservableCollection<InstalledPluginTag> Tags
		{
			get { return _tags; }
			set
			{
				_tags = value;
				OnPropertyChanged("Tags");
			}
		}

		/// <summary>
		/// Exactly one flag can end up true. For example, UpdatePluginState(PluginState.Updated)
		/// sets HasBeenUpdated and clears the rest, so HasBeenChanged stays true. Downloaded only
		/// sets IsDownloaded, which raises no notification.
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
		/// The menu is built in a fixed order: open file, update when CanBeUpdated, then
		/// documentation, support and share for listed plugins only, and uninstall last. A listed
		/// plugin without an update gets 5 items, and an artificial one gets 2.
		/// </summary>
		public void InitializeMenuItemsCommands()
		{
			var menuItems = new ObservableCollection<MenuItem>();

			menuItems.Add(new ()
			{
				Header = StringResources.Plugin_MenuItem_OpenFile,
				Command = PluginCommandManager.OpenFileLocationCommand,
			});

			if(CanBeUpdated)
			{
				menuItems.Add(new ()
				{
					Header = StringResources.Plugin_MenuItem_Update,
					Command = PluginCommandManager.UpdatePluginCommand,
				});
			}

			if (!IsArtificial)
			{
				menuItems.Add(new ()
				{
					Header = StringResources.Plugin_MenuItem_Documentation,
					Command = PluginCommandManager.NavigateToDocumentationCommand,
				});

				menuItems.Add(new ()
				{
					Header = StringResources.Plugin_MenuItem_Support,
					Command = PluginCommandManager.NavigateToSupportCommand,
				});

				menuItems.Add(new ()
				{
					Header = StringResources.Plugin_MenuItem_Share,
					Command = PluginCommandManager.SharePluginCommand,
				});
			}

			menuItems.Add(new ()
			{
				Header = StringResources.Plugin_MenuItem_Uninstall,
				Command = PluginCommandManager.DeletePluginCommand,
			});

			// The items are copied into an object collection to match the field's type.
			MenuItems = new ObservableCollection<object>(menuItems);
		}

		/// <summary>
		/// Tags are added in order: repository tag, unsigned warning, then restart notice.
		/// PluginManifest must be non-null, since its IsSigned is read unconditionally.
		/// </summary>
		public void InitializeInstalledTags()
		{
			var tags = new ObservableCollection<InstalledPluginTag>();
			if (ShowOfficialRepository)
			{
				tags.Add(new()
				{
					DisplayText = Repository.DisplayName,
					Background = XamlResourceHelper.GetBrush("Colors.Tag.Info.Background"),
					BorderBrush = XamlResourceHelper.GetBrush("Colors.Tag.Info.Border"),
					Foreground = XamlResourceHelper.GetBrush("Colors.Tag.Info.Foreground"),
				});
			}

			if (ShowArtificialRepository)
			{
				tags.Add(new()
				{
					DisplayText = StringResources.PluginTag_Unlisted,
					Background = XamlResourceHelper.GetBrush("Colors.Tag.Warning.Background"),
					BorderBrush = XamlResourceHelper.GetBrush("Colors.Tag.Warning.Border"),
					Foreground = XamlResourceHelper.GetBrush("Colors.Tag.Warning.Foreground"),
				});
			}

			if (!PluginManifest.IsSigned)
			{
				tags.Add(new()
				{
					DisplayText = StringResources.PluginTag_Unsigned,
					Background = XamlResourceHelper.GetBrush("Colors.Tag.Warning.Background"),
					BorderBrush = XamlResourceHelper.GetBrush("Colors.Tag.Warning.Border"),
					Foreground = XamlResourceHelper.GetBrush("Colors.Tag.Warning.Foreground"),
				});
			}

			if (HasBeenChanged)
			{
				tags.Add(new()
				{
					DisplayText = StringResources.PluginTag_Restart,
					Background = XamlResourceHelper.GetBrush("Colors.Tag.Success.Background"),
					BorderBrush = XamlResourceHelper.GetBrush("Colors.Tag.Success.Border"),
					Foreground = XamlResourceHelper.GetBrush("Colors.Tag.Success.Foreground"),
				});
			}

			// The tags are assigned once at the end, so bindings see a single Tags change.
			Tags = tags;
		}

		/// <summary>
		/// Configures the metadata models of the package having categories and pricing.
		/// </summary>
		/// <param name="pluginCategories"></param>
		public void Configure(IEnumerable<CategoryDetails> pluginCategories)
		{
			Pricing = new PricingFilter(PaidFor);
			// CategoriesIds must be non-null, because PluginCategories iterates it to resolve each
			// id.
			PluginCategories = new PluginCategories(CategoriesIds, pluginCategories);

			if (!string.IsNullOrEmpty(ShortDescription))
			{
				EnsureShortDescriptionIsValid();
			}

			// Without versions the method stops here, leaving LatestUpdate, IsCompatible and
			// CreatedAt as they are.
			if (Versions == null)
			{
				return;
			}

			// Lists with more than one version are sorted newest first and wrapped in an
			// OrderedCollection. A single version is left untouched.
			if (Versions.Count() > 1)
			{
				var versionsCopy = new List<PluginVersion>();
				versionsCopy.AddRange(Versions.OrderByDescending(version => version.Version));
				Versions = new OrderedCollection<PluginVersion>(versionsCopy);
			}

			// Called for its side effects of setting IsCompatible and LatestUpdate from the newest
			// version. The returned value is discarded.
			GetLatestVersion();

			// A CreatedAt in the year 2000 or earlier, including default(DateTime), which is year
			// 1, is treated as unset and replaced by the oldest version's PublishedAt.
			if (CreatedAt.Year <= 2000)
			{
				GetFirstVersionInfo();
			}
		}

		/// <summary>
		/// Takes the last entry of the descending order, which is the lowest Version, and
		/// copies its PublishedAt into CreatedAt.
		/// </summary>
		private void GetFirstVersionInfo()
		{
			var version = Versions.OrderByDescending(version => version.Version).LastOrDefault();

			if (version == null)
			{
				return;
			}

			CreatedAt = version.PublishedAt;
		}

		private PluginVersion GetLatestVersion()
		{
			// Versions must be non-null.
			PluginVersion latestPluginVersion = Versions.OrderByDescending(v => v.Version).FirstOrDefault();
			// With no versions, IsCompatible becomes false, LatestUpdate keeps its previous value
			// and null is returned.
			if (latestPluginVersion == null)
			{
				IsCompatible = false;

				return latestPluginVersion;
			}

			LatestUpdate = latestPluginVersion.PublishedAt;
			IsCompatible = true;
			return latestPluginVersion;
		}

		private void EnsureShortDescriptionIsValid()
		{
			// A null description becomes empty. Tabs, newlines and carriage returns are removed
			// before trimming.
			ShortDescription = Regex.Replace(ShortDescription ?? string.Empty, @"\t|\n|\r", "").Trim();

			// Texts of 351 to 353 characters are kept whole. A 400-character text becomes its
			// first 350 characters plus "...", which is 353, so the result never exceeds 353.
			if (ShortDescription.Length > 353)
			{
				ShortDescription = $"{ShortDescription.Substring(0, 350)}...";
			}
		}

		private bool PluginCanBeUpdated()
		{
			// After an update in this session the entry no longer offers another update.
			if (HasBeenUpdated)
			{
				return false;
			}

			if (PluginManifest?.Version == null)
			{
				return false;
			}

			var latestVersion = LatestVersion?.Version ?? new Version("0.0.0.0");
			return PluginManifest.Version < latestVersion;
		}
	}
}
