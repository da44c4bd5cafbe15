/*
 * Backs the app store settings view. It loads one Settings object through the integration's
 * settings service, exposes its values as bindable properties and writes changes back through the
 * same service. Repository checkboxes, the download folder and the plugin directory are saved as
 * soon as they change; UI scale, listing and plugins-per-page are copied into settings only when
 * Dispose calls UpdateSettings. The private repository list is an observable collection whose add
 * and remove events keep each row's PropertyChanged subscription in step, and row edits are
 * validated and saved in PrivateRepositoryPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.AppStoreIntegration.Service;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Command;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class SettingsViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// One settings instance is shared by every setter here. Each save passes this whole
        /// object, so any save also persists values that other members have already copied into it.
        /// </summary>
        private readonly Settings _settings;
        private bool _isPrivateRepositoryChecked;
        private bool _isAppStoreRepositoryChecked;
        private readonly IDirectory _directory;
        private string _externalAppsLocation;
        private PluginDirectoryInfo _selectedDirectory;
        private ObservableCollection<PrivateRepository> _privateRepositoriesList;
        private ObservableCollection<PaginationOption> _pluginsPerPageOptions;
        private PaginationOption _selectedPluginsPerPageOption;
        /// <summary>
        /// A folder picker created once and reused by ChangeDownloadFolder.
        /// </summary>
        private readonly CommonOpenFileDialogWithEncoding _folderSelectDialog;
        private readonly IAppStoreIntegration _appStoreIntegration;
        private float _uiScale;
        private string _selectedListing;
        public event EventHandler UIScaleChanged;
        public event EventHandler ContentDisplayChanged;
        /// <summary>
        /// A Func&lt;Task&gt; lets UpdateRepositoriesSettings await the handlers before saving;
        /// invoking a multicast delegate returns only the last handler's task.
        /// </summary>
        public event Func<Task> RepositoriesSelectionChanging;
        public event EventHandler RepositoriesSelectionChanged;

        public SettingsViewModel(IDirectory directory, IAppStoreIntegration appStoreIntegration)
        {
            _directory = directory;
            _folderSelectDialog = new CommonOpenFileDialogWithEncoding { IsFolderPicker = true };
            _appStoreIntegration = appStoreIntegration;
            _settings = _appStoreIntegration.SettingsService.LoadSettings();
            _externalAppsLocation = _settings.ExternalAppsDownloadFolder;
            // Checkbox states go into the backing fields, not the properties, because the setters
            // would call UpdateRepositoriesSettings, saving and raising events during
            // construction.
            _isPrivateRepositoryChecked = _settings.IsPrivateRepositoryChecked;
            _isAppStoreRepositoryChecked = _settings.IsAppStoreRepositoryChecked;
            // This goes through the setter, so a stored scale outside 0.5 to 2 is ignored and
            // leaves the field at 0, while an in-range value is snapped to a 0.05 step.
            UIScale = _settings.UIScale;
            // A null or empty stored listing is rejected by the setter and leaves the field null.
            SelectedListing = _settings.SelectedListing;
            Directories = new ObservableCollection<PluginDirectoryInfo>
            {
                new PluginDirectoryInfo(PluginDirectory.Roaming),
                new PluginDirectoryInfo(PluginDirectory.Local),
                new PluginDirectoryInfo(PluginDirectory.ProgramData)
            };
            // If the stored directory is missing or matches none of the three entries,
            // FirstOrDefault gives null, which equals the initial null field, so the setter
            // returns without saving. A match is saved back at once.
            SelectedDirectory =
                Directories.FirstOrDefault(d => d.PluginDirectory == _settings.PluginDirectoryInfo?.PluginDirectory);
            // The All entry carries int.MaxValue as its value.
            PluginsPerPageOptions = new ObservableCollection<PaginationOption>(new[]
            {
                new PaginationOption("16", 16),
                new PaginationOption("24", 24),
                new PaginationOption("32", 32),
                new PaginationOption("All", int.MaxValue)
            });
            // A stored value of 24 selects the "24" option; a stored 20 matches nothing and falls
            // back to the first option, 16.
            SelectedPluginsPerPageOption = PluginsPerPageOptions.FirstOrDefault(x =>
                x.Value.Equals(_settings.PluginsPerPage)) ?? PluginsPerPageOptions.First();
            // The commands are created before InitializeRepositoryList because it and
            // AddPrivateRepository hand these instances to every row; created later, the rows
            // would hold null commands.
            AddRepositoryCommand = new RelayCommand(AddPrivateRepository);
            ChangeDownloadPathCommand = new RelayCommand(ChangeDownloadFolder);
            RemoveRepositoryCommand = new RelayCommand<IPrivateRepository>(RemovePrivateRepository);
            ChangeUIScaleCommand = new RelayCommand<string>(ChangeUIScale);
            InitializeRepositoryList();
        }

        /// <summary>
        /// This setter has no equality check, so assigning the same value again still saves and
        /// raises the selection events.
        /// </summary>
        public bool IsPrivateRepositoryChecked
        {
            get => _isPrivateRepositoryChecked;
            set
            {
                _isPrivateRepositoryChecked = value;
                OnPropertyChanged(nameof(IsPrivateRepositoryChecked));
                UpdateRepositoriesSettings();
            }
        }

        public bool IsAppStoreRepositoryChecked
        {
            get => _isAppStoreRepositoryChecked;
            set
            {
                _isAppStoreRepositoryChecked = value;
                OnPropertyChanged(nameof(IsAppStoreRepositoryChecked));
                UpdateRepositoriesSettings();
            }
        }

        public string ExternalAppsLocation
        {
            get => _externalAppsLocation;
            set
            {
                // For a path that does not exist, an error is shown and the old value is kept,
                // with no change notification and no save.
                if (!_directory.Exists(value))
                {
                    var message = string.Format(StringResources.InvalidAction_InvalidPath, value);
                    _appStoreIntegration.MessageService.ShowError(message);

                    return;
                }

                _externalAppsLocation = value;
                OnPropertyChanged(nameof(ExternalAppsLocation));
                SaveDefaultPath();
            }
        }

        public ObservableCollection<PluginDirectoryInfo> Directories { get; }

        public PluginDirectoryInfo SelectedDirectory
        {
            get => _selectedDirectory;
            set
            {
                // Assigning the current value again skips both the notification and the save.
                if (_selectedDirectory == value) return;
                _selectedDirectory = value;
                OnPropertyChanged(nameof(SelectedDirectory));
                _settings.PluginDirectoryInfo = _selectedDirectory;
                _appStoreIntegration.SettingsService.SaveSettings(_settings);
            }
        }

        public ObservableCollection<PrivateRepository> PrivateRepositoriesList
        {
            get => _privateRepositoriesList;
            set
            {
                _privateRepositoriesList = value;
                OnPropertyChanged(nameof(PrivateRepositoriesList));
            }
        }

        public float UIScale
        {
            get => _uiScale;
            set
            {
                // Values outside 0.5 to 2 are dropped with no event. Example: 1.23 / 0.05 = 24.6,
                // which rounds to 25, giving 1.25. The event sender is the new scale as a boxed
                // float.
                if (value < 0.5 || value > 2) return;
                _uiScale = (float)(Math.Round(value / 0.05) * 0.05);
                OnPropertyChanged(nameof(UIScale));
                UIScaleChanged?.Invoke(_uiScale, EventArgs.Empty);
            }
        }

        public string SelectedListing
        {
            get => _selectedListing;
            set
            {
                // An empty value is ignored; the event passes the listing string as its sender.
                if (string.IsNullOrEmpty(value)) return;
                _selectedListing = value;
                OnPropertyChanged(nameof(SelectedListing));
                ContentDisplayChanged?.Invoke(value, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The selection is kept only in memory until Dispose copies its Value into settings.
        /// </summary>
        public PaginationOption SelectedPluginsPerPageOption
        {
            get => _selectedPluginsPerPageOption;
            set
            {
                _selectedPluginsPerPageOption = value;
                OnPropertyChanged(nameof(SelectedPluginsPerPageOption));
            }
        }

        public ObservableCollection<PaginationOption> PluginsPerPageOptions
        {
            get => _pluginsPerPageOptions;
            set
            {
                _pluginsPerPageOptions = value;
                OnPropertyChanged(nameof(PluginsPerPageOptions));
            }
        }

        public ICommand AddRepositoryCommand { get; }

        public ICommand RemoveRepositoryCommand { get; }

        public ICommand ChangeDownloadPathCommand { get; }

        public ICommand ChangeUIScaleCommand { get; }
        
        public void Dispose()
        {
            // Persists the scale, listing and page size, which their setters do not save.
            UpdateSettings();
            // A row counts as empty when either its name or its URL is blank.
            var emptyRepository = PrivateRepositoriesList.FirstOrDefault(repo =>
                string.IsNullOrEmpty(repo.Name) || string.IsNullOrEmpty(repo.Url));
            var isEmptyRepository = emptyRepository is not null;
            // Empty rows are removed one at a time, searching again after each removal, but the
            // loop stops when one row remains so the list is never emptied. Each removal also
            // triggers the save in PrivateRepositoriesList_CollectionChanged.
            while (emptyRepository != null && PrivateRepositoriesList.Count != 1)
            {
                RemovePrivateRepositoryFromList(emptyRepository);

                emptyRepository = PrivateRepositoriesList.FirstOrDefault(repo =>
                    string.IsNullOrEmpty(repo.Name) || string.IsNullOrEmpty(repo.Url));
            }

            // Saves again whenever an empty row was found at the start, including when the only
            // row was empty and nothing was removed.
            if (isEmptyRepository)
            {
                RefreshSavedRepositoryList();
            }

            // Handlers are detached so the rows no longer call back into this instance.
            foreach (var repository in PrivateRepositoriesList)
            {
                repository.PropertyChanged -= PrivateRepositoryPropertyChanged;
            }

            if (PrivateRepositoriesList != null)
            {
                PrivateRepositoriesList.CollectionChanged -= PrivateRepositoriesList_CollectionChanged;
            }
        }

        private void ChangeUIScale(string parameter)
        {
            // Parsing uses the current culture. On failure uiScale is 0, which the UIScale setter
            // rejects, so a bad parameter changes nothing.
            float.TryParse(parameter, out var uiScale);
            UIScale = uiScale;
        }

        private void InitializeRepositoryList()
        {
            // The saved list is copied into the backing field directly, so no PropertyChanged is
            // raised. AddPrivateRepository below reads this same collection through the property
            // getter.
            _privateRepositoriesList =
                new ObservableCollection<PrivateRepository>(_settings.PrivateRepositoryList);
            // Ensures there is at least one row, a blank one, for the view to edit.
            if (!_privateRepositoriesList.Any())
            {
                AddPrivateRepository();
            }

            foreach (var repository in _privateRepositoriesList)
            {
                // Null entries are skipped here but stay in the list.
                if (repository is null) continue;
                repository.AddRepositoryCommand = AddRepositoryCommand;
                repository.RemoveRepositoryCommand = RemoveRepositoryCommand;
                repository.PropertyChanged += PrivateRepositoryPropertyChanged;
            }

            // This is subscribed only after the loop, so rows added above are wired once by the
            // loop and not a second time by the collection handler.
            PrivateRepositoriesList.CollectionChanged += PrivateRepositoriesList_CollectionChanged;
        }

        private PrivateAppStoreTableViewModel _privateAppStoreTableViewModel;

        public PrivateAppStoreTableViewModel PrivateAppStoreTableViewModel
        {
            get => _privateAppStoreTableViewModel;
            set
            {
                _privateAppStoreTableViewModel = value;
                OnPropertyChanged(nameof(PrivateAppStoreTableViewModel));
            }
        }

        /// <summary>
        /// After initialization, the collection handler wires the new blank row's PropertyChanged.
        /// Nothing is saved on add, because only Remove actions save.
        /// </summary>
        private void AddPrivateRepository()
        {
            var privateRepository = new PrivateRepository()
            {
                Name = string.Empty,
                Url = string.Empty,
                AddRepositoryCommand = AddRepositoryCommand,
                RemoveRepositoryCommand = RemoveRepositoryCommand
            };

            PrivateRepositoriesList.Add(privateRepository);
        }

        /// <summary>
        /// Shows the dialog to navigate and select the folder for external plugins to download
        /// </summary>
        private void ChangeDownloadFolder()
        {
            // The dialog is modal on the Studio active window. On OK, the first chosen folder goes
            // through the ExternalAppsLocation setter, which checks that it exists and saves it.
            var result = _folderSelectDialog.ShowDialog(StudioPlatform.Studio.ActiveWindow.NativeWindow.Handle);
            if (result == DialogResult.OK)
            {
                ExternalAppsLocation = _folderSelectDialog.FileNames.First();
            }

            _folderSelectDialog.Dispose();
        }

        private void PrivateRepositoriesList_CollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            // New rows get the property handler so their edits are validated and saved.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                var newRepositories = e.NewItems.OfType<PrivateRepository>();
                foreach (var repository in newRepositories)
                {
                    repository.PropertyChanged += PrivateRepositoryPropertyChanged;
                }
            }

            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                var oldRepositories = e.OldItems.OfType<PrivateRepository>();
                foreach (var repository in oldRepositories)
                {
                    repository.PropertyChanged -= PrivateRepositoryPropertyChanged;
                }

                // Only Remove actions save. A Replace unsubscribes the old rows without saving.
                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    RefreshSavedRepositoryList();
                }
            }
        }

        private void PrivateRepositoryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var repository = (PrivateRepository)sender;
            // Rows with a blank URL are not checked, and Name edits do nothing in this handler.
            if (repository is null || string.IsNullOrEmpty(repository.Url) || e.PropertyName.Equals(nameof(PrivateRepository.Name)))
                return;

            // Whether a URL is valid is decided by the settings service.
            var isValid = _appStoreIntegration.SettingsService.IsValidUri(repository.Url);
            if (isValid)
            {
                // The trimmed URL is written back to the row before the duplicate check.
                repository.Url = repository.Url.Trim();
                if (e.PropertyName.Equals(nameof(PrivateRepository.Url)))
                {
                    // For a duplicate, an error is shown and nothing is saved; the row keeps the
                    // URL it was given.
                    if (_appStoreIntegration.SettingsService.RepositoryAlreadyExist(repository))
                    {
                        _appStoreIntegration.MessageService.ShowError(StringResources.RepositoryAlreadyExists);
                    }
                    else
                    {
                        RefreshSavedRepositoryList();
                    }
                }
            }
            else
            {
                // For an invalid URL, an error is shown, nothing is saved and the checkbox branch
                // below is skipped.
                _appStoreIntegration.MessageService.ShowError(StringResources.UrlNotValid);
            }

            // Toggling a row's IsChecked while its URL is valid pushes the repository options
            // through UpdateRepositoriesSettings.
            if ((e.PropertyName.Equals(nameof(PrivateRepository.IsChecked)) ||
                e.PropertyName.Equals(nameof(PrivateRepository.Name))) && isValid)
            {
                UpdateRepositoriesSettings();
            }
        }

        /// <summary>
        /// Refresh the saved repository list
        /// </summary>
        private void RefreshSavedRepositoryList()
        {
            // Every row whose Url is not null is kept, including rows whose URL is an empty
            // string, and no de-duplication is done. Where is deferred, so the assigned sequence
            // is evaluated against the live collection whenever it is enumerated.
            var uniqueRepos =
                PrivateRepositoriesList.Where(u => u.Url != null || !string.IsNullOrEmpty(u.Url));
            _settings.PrivateRepositoryList = uniqueRepos;
            _appStoreIntegration.SettingsService.SaveRepositoryOptions(_settings, isPrivateRepo: true);
        }

        /// <summary>
        /// Remove selected private repository from the list of repositories
        /// </summary>
        private void RemovePrivateRepository(object parameter)
        {
            var selectedPrivateRepository = (IPrivateRepository)parameter;
            // A null parameter, such as a command invoked with no row, does nothing.
            if (selectedPrivateRepository is null) return;

            // The prompt names the repository when it has a name, and uses generic wording
            // otherwise.
            var repositoryName = !string.IsNullOrEmpty(selectedPrivateRepository.Name)
                ? string.Format(StringResources.The0Repository, selectedPrivateRepository.Name)
                : StringResources.ThisRepository;
            var result = _appStoreIntegration.MessageService.AskQuestion(
                string.Format(StringResources.RemoveRepositoryMessage, repositoryName),
                StringResources.Remove,
                Buttons.OKCancel);

            // Only OK removes the row; Cancel leaves the list untouched.
            if (result == Buttons.OK)
            {
                RemovePrivateRepositoryFromList(selectedPrivateRepository);
            }
        }

        private void RemovePrivateRepositoryFromList(IPrivateRepository selectedPrivateRepository)
        {
            // The row is found by matching both Name and Url. Only when both are blank is the
            // first fully blank row taken. For example, a row named A with an empty URL still uses
            // the first branch and needs a row whose Name is A and whose Url is empty.
            var repository = !string.IsNullOrEmpty(selectedPrivateRepository.Name) ||
                             !string.IsNullOrEmpty(selectedPrivateRepository.Url)
                ? PrivateRepositoriesList.FirstOrDefault(r =>
                    r.Name.Equals(selectedPrivateRepository.Name) && r.Url.Equals(selectedPrivateRepository.Url))
                : PrivateRepositoriesList.FirstOrDefault(r => r.Name.Equals(string.Empty) && r.Url.Equals(string.Empty));

            if (repository is null) return;
            // The last row is cleared instead of removed, so the list keeps one row. It is saved
            // explicitly, because no Remove event fires in that case.
            if (PrivateRepositoriesList.Count != 1)
            {
                PrivateRepositoriesList.Remove(repository);
            }
            else
            {
                repository.Name = string.Empty;
                repository.Url = string.Empty;
                repository.IsChecked = false;
                RefreshSavedRepositoryList();
            }
        }

        private void SaveDefaultPath()
        {
            // The folder is saved as soon as a valid path is set.
            _settings.ExternalAppsDownloadFolder = ExternalAppsLocation;
            _appStoreIntegration.SettingsService.SaveSettings(_settings);
        }

        private void UpdateSettings()
        {
            // Copies the values that are saved only at Dispose time into the shared settings
            // before saving them.
            _settings.UIScale = UIScale;
            _settings.SelectedListing = SelectedListing;
            _settings.PluginsPerPage = SelectedPluginsPerPageOption.Value;
            _appStoreIntegration.SettingsService.SaveSettings(_settings);
        }

        /// <summary>
        /// Copies both checkbox states, awaits the RepositoriesSelectionChanging handlers, then
        /// saves with isPrivateRepo false and raises RepositoriesSelectionChanged. Because the
        /// method is async void, the setters that call it return before the save, which runs after
        /// the awaited handlers finish.
        /// </summary>
        private async void UpdateRepositoriesSettings()
        {
            _settings.IsAppStoreRepositoryChecked = IsAppStoreRepositoryChecked;
            _settings.IsPrivateRepositoryChecked = IsPrivateRepositoryChecked;
            if (RepositoriesSelectionChanging != null) await RepositoriesSelectionChanging.Invoke();
            _appStoreIntegration.SettingsService.SaveRepositoryOptions(_settings, isPrivateRepo: false);
            RepositoriesSelectionChanged?.Invoke(null, EventArgs.Empty);
        }
    }
}
