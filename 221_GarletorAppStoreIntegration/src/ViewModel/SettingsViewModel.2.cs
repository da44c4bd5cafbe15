/*
 * Edits and saves the app-store integration settings: repository switches, the download folder,
 * the plugin directory, UI scale, content listing and a user-edited list of private repositories.
 * The constructor loads the settings once into _settings, and most setters write back into that
 * same object and save it through the settings service at once. Private repository rows are
 * watched through collection and property-change events, which validate URLs, reject duplicates
 * and resave the list. Dispose saves the remaining values, trims incomplete rows and unhooks those
 * events, so it is where UI scale and listing are persisted.
 */
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Command;
using SharpCompress;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using IMessageService = Garletor.Desktop.Platform.Services.IMessageService;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class SettingsViewModel : ViewModelBase, IDisposable
    {

        #region Fields
        
        /// <summary>
        /// The one settings object shared by all setters; each save writes the whole object back.
        /// </summary>
        private readonly Settings _settings;
        private readonly IDirectory _directory;
        private readonly IMessageService _messageService;
        private readonly ISettingsService _settingsService;
        private readonly CommonOpenFileDialogWithEncoding _folderSelectDialog;
        private bool _isPrivateRepositoryChecked;
        private bool _isAppStoreRepositoryChecked;
        private string _externalAppsLocation;
        private PluginDirectoryInfo _selectedDirectory;
        private ObservableCollection<PrivateRepository> _privateRepositoriesList;
        private float _uiScale;
        private string _selectedListing;

        #endregion

        #region Events
        public event EventHandler UIScaleChanged;
        public event EventHandler ContentDisplayChanged;
        /// <summary>
        /// Awaited before repository options are saved, so subscribers can finish work while the
        /// old options are still stored.
        /// </summary>
        public event Func<Task> RepositoriesSelectionChanging;
        public event EventHandler RepositoriesSelectionChanged;
        #endregion

        #region Constructor

        /// <summary>
        /// Fields are assigned directly here, so the download folder is not validated and
        /// repository switches do not trigger a save during construction. Commands are created
        /// before InitializeRepositoryList because each loaded row receives references to them.
        /// </summary>
        public SettingsViewModel(IDirectory directory, IAppStoreIntegration appStoreIntegration)
        {
            _directory = directory;
            _folderSelectDialog = new CommonOpenFileDialogWithEncoding { IsFolderPicker = true };
            _messageService = appStoreIntegration.MessageService;
            _settingsService = appStoreIntegration.SettingsService;
            _settings = _settingsService.LoadSettings();
            _externalAppsLocation = _settings.ExternalAppsDownloadFolder;
            _isPrivateRepositoryChecked = _settings.IsPrivateRepositoryChecked;
            _isAppStoreRepositoryChecked = _settings.IsAppStoreRepositoryChecked;
            // A saved scale outside 0.5 to 2.0 is ignored by the setter, leaving the scale at 0.
            UIScale = _settings.UIScale;
            SelectedListing = _settings.SelectedListing;
            Directories = new ObservableCollection<PluginDirectoryInfo>
            {
                new PluginDirectoryInfo(PluginDirectory.Roaming),
                new PluginDirectoryInfo(PluginDirectory.Local),
                new PluginDirectoryInfo(PluginDirectory.ProgramData)
            };
            // If no entry matches the saved directory, the selection stays null and the
            // unchanged-value check skips saving.
            SelectedDirectory = Directories.FirstOrDefault(d => d.PluginDirectory == _settings.PluginDirectoryInfo?.PluginDirectory);
            AddRepositoryCommand = new RelayCommand(AddPrivateRepository);
            ChangeDownloadPathCommand = new RelayCommand(ChangeDownloadFolder);
            RemoveRepositoryCommand = new RelayCommand<IPrivateRepository>(RemovePrivateRepository);
            ChangeUIScaleCommand = new RelayCommand<string>(ChangeUIScale);
            InitializeRepositoryList();
        }
        #endregion

        #region Presentation properties
        public bool IsPrivateRepositoryChecked
        {
            get => _isPrivateRepositoryChecked;
            set
            {
                _isPrivateRepositoryChecked = value;
                OnPropertyChanged("IsPrivateRepositoryChecked");
                UpdateRepositoriesSettings();
            }
        }
        public bool IsAppStoreRepositoryChecked
        {
            get => _isAppStoreRepositoryChecked;
            set
            {
                _isAppStoreRepositoryChecked = value;
                OnPropertyChanged("IsAppStoreRepositoryChecked");
                UpdateRepositoriesSettings();
            }
        }
        /// <summary>
        /// A path that does not exist shows an error and leaves the stored value and settings
        /// untouched; a valid path is saved immediately.
        /// </summary>
        public string ExternalAppsLocation
        {
            get => _externalAppsLocation;
            set
            {
                if (!_directory.Exists(value))
                {
                    var message = string.Format(StringResources.InvalidAction_InvalidPath, value);
                    _messageService.ShowError(message);
                    return;
                }
                _externalAppsLocation = value;
                OnPropertyChanged("ExternalAppsLocation");
                SaveDefaultPath();
            }
        }
        public ObservableCollection<PluginDirectoryInfo> Directories { get; }
        public PluginDirectoryInfo SelectedDirectory
        {
            get => _selectedDirectory;
            set
            {
                if (_selectedDirectory == value)
                {
                    return;
                }

                _selectedDirectory = value;
                OnPropertyChanged("SelectedDirectory");
                _settings.PluginDirectoryInfo = _selectedDirectory;
                _settingsService.SaveSettings(_settings);
            }
        }
        public ObservableCollection<PrivateRepository> PrivateRepositoriesList
        {
            get => _privateRepositoriesList;
            set
            {
                _privateRepositoriesList = value;
                OnPropertyChanged("PrivateRepositoriesList");
            }
        }

        /// <summary>
        /// Values outside 0.5 to 2.0 are ignored; others are snapped to the nearest 0.05 step, e.g.
        /// 1.23 / 0.05 = 24.6, rounded to 25, giving 1.25. The event's sender is the new scale
        /// value.
        /// </summary>
        public float UIScale
        {
            get => _uiScale;
            set
            {
                if (value is < 0.5f or > 2.0f)
                {
                    return;
                }

                _uiScale = (float)(Math.Round(value / 0.05) * 0.05);
                OnPropertyChanged("UIScale");
                UIScaleChanged?.Invoke(_uiScale, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Null or empty values are ignored; the event passes the listing string as its sender.
        /// </summary>
        public string SelectedListing
        {
            get => _selectedListing;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                _selectedListing = value;
                OnPropertyChanged("SelectedListing");
                ContentDisplayChanged?.Invoke(value, EventArgs.Empty);
            }
        }
        #endregion

        #region Commands
        public ICommand AddRepositoryCommand { get; }
        public ICommand RemoveRepositoryCommand { get; }
        public ICommand ChangeDownloadPathCommand { get; }
        public ICommand ChangeUIScaleCommand { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Saves scale and listing first, then removes rows missing a name or URL until only one
        /// row is left. Each removal resaves through the collection handler, and the extra refresh
        /// also covers a single incomplete row that cannot be removed.
        /// </summary>
        public void Dispose()
        {
            UpdateSettings();
            var incompleteRepositoryField = PrivateRepositoriesList.FirstOrDefault(repo => string.IsNullOrEmpty(repo.Name) || string.IsNullOrEmpty(repo.Url));
            var needToRefreshSavedRepoList = incompleteRepositoryField != null;
            while (incompleteRepositoryField != null && PrivateRepositoriesList.Count != 1)
            {
                RemovePrivateRepositoryFromList(incompleteRepositoryField);
                incompleteRepositoryField =
                    PrivateRepositoriesList.FirstOrDefault(repo => string.IsNullOrEmpty(repo.Name) || string.IsNullOrEmpty(repo.Url));
            }
            if (needToRefreshSavedRepoList)
            {
                RefreshSavedRepositoryList();
            }

            PrivateRepositoriesList.ForEach(pr => pr.PropertyChanged -= PrivateRepositoryPropertyChanged);

            if (PrivateRepositoriesList != null)
            {
                PrivateRepositoriesList.CollectionChanged -= PrivateRepositoriesList_CollectionChanged;
            }
        }

        /// <summary>
        /// A parameter that does not parse yields 0, which the UIScale range check then ignores.
        /// </summary>
        private void ChangeUIScale(string parameter)
        {
            float.TryParse(parameter, out var scaleValue);
            UIScale = scaleValue;
        }

        /// <summary>
        /// Loads saved repositories into a new collection and adds one blank row if none exist, so
        /// the list always offers an editable entry. Handlers are hooked on each row before
        /// CollectionChanged is subscribed, so rows present now are never hooked twice.
        /// </summary>
        private void InitializeRepositoryList()
        {
            _privateRepositoriesList = new ObservableCollection<PrivateRepository>(_settings.PrivateRepositoryList);

            if (!PrivateRepositoriesList.Any())
            {
                AddPrivateRepository();
            }

            foreach (var repository in _privateRepositoriesList)
            {
                if (repository != null)
                {
                    repository.AddRepositoryCommand = AddRepositoryCommand;
                    repository.RemoveRepositoryCommand = RemoveRepositoryCommand;
                    repository.PropertyChanged += PrivateRepositoryPropertyChanged;
                }
            }
            PrivateRepositoriesList.CollectionChanged += PrivateRepositoriesList_CollectionChanged;
        }

        private void AddPrivateRepository()
        {
            // New rows start with empty name and URL and share this view model's commands.
            var newRepo = new PrivateRepository { Name = string.Empty, Url = string.Empty, AddRepositoryCommand = AddRepositoryCommand, RemoveRepositoryCommand = RemoveRepositoryCommand };
            PrivateRepositoriesList.Add(newRepo);
        }

        /// <summary>
        /// Only an OK result changes the location, which then goes through the ExternalAppsLocation
        /// path validation and save.
        /// </summary>
        private void ChangeDownloadFolder()
        {
            var dialogResult = _folderSelectDialog.ShowDialog(StudioPlatform.Studio.ActiveWindow.NativeWindow.Handle);
            if (dialogResult == DialogResult.OK)
            {
                ExternalAppsLocation = _folderSelectDialog.FileNames.First();
            }
            _folderSelectDialog.Dispose();
        }

        /// <summary>
        /// Keeps property handlers in step with the rows in the list; only a real Remove action
        /// resaves the list, not a replace or reset.
        /// </summary>
        private void PrivateRepositoriesList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.NewItems != null && args.NewItems.Count > 0)
            {
                args.NewItems.OfType<PrivateRepository>().ForEach(item => item.PropertyChanged += PrivateRepositoryPropertyChanged);
            }
            if (args.OldItems != null && args.OldItems.Count > 0)
            {
                args.OldItems.OfType<PrivateRepository>().ForEach(item => item.PropertyChanged -= PrivateRepositoryPropertyChanged);
                if (args.Action == NotifyCollectionChangedAction.Remove)
                {
                    RefreshSavedRepositoryList();
                }
            }
        }

        /// <summary>
        /// Ignores changes to Name and changes on rows with an empty URL. For other properties, an
        /// invalid URL shows an error. A valid URL is trimmed, and a URL change is checked for
        /// duplicates before the list is saved. After that, only an IsChecked change on a valid row
        /// updates the repository options.
        /// </summary>
        private void PrivateRepositoryPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var selectedRepository = (PrivateRepository)sender;
            if (selectedRepository == null || string.IsNullOrEmpty(selectedRepository.Url) ||
                args.PropertyName.Equals("Name"))
            {
                return;
            }

            var isValidUrl = _settingsService.IsValidUri(selectedRepository.Url);
            if (isValidUrl)
            {
                selectedRepository.Url = selectedRepository.Url.Trim();
                if (args.PropertyName.Equals("Url"))
                {
                    var repositoryFound = _settingsService.RepositoryAlreadyExist(selectedRepository);
                    if (repositoryFound)
                    {
                        _messageService.ShowError(StringResources.RepositoryAlreadyExists);
                    }
                    else
                    {
                        RefreshSavedRepositoryList();
                    }
                }
            }
            else
            {
                _messageService.ShowError(StringResources.UrlNotValid);
            }

            if ((args.PropertyName.Equals("IsChecked") || args.PropertyName.Equals("Name")) && isValidUrl)
            {
                UpdateRepositoriesSettings();
            }
        }

        /// <summary>
        /// Keeps rows whose Url is not null, assigns them to the settings and saves the repository
        /// options.
        /// </summary>
        private void RefreshSavedRepositoryList()
        {
            var repositoryList =
                PrivateRepositoriesList.Where(u => u.Url != null || !string.IsNullOrEmpty(u.Url));
            _settings.PrivateRepositoryList = repositoryList;
            _settingsService.SaveRepositoryOptions(_settings);
        }

        /// <summary>
        /// Removes the row only after a yes answer. The question names the repository when it has a
        /// name, and otherwise uses the generic this-repository text.
        /// </summary>
        private void RemovePrivateRepository(object parameter)
        {
            var selectedPrivateRepository = (IPrivateRepository)parameter;
            if (selectedPrivateRepository == null)
            {
                return;
            }

            var repositoryName = !string.IsNullOrEmpty(selectedPrivateRepository.Name) ? string.Format(StringResources.The0Repository, selectedPrivateRepository.Name) : StringResources.ThisRepository;
            var result = _messageService.AskQuestion(string.Format(StringResources.RemoveRepositoryMessage, repositoryName), StringResources.Remove, Buttons.YesNo);

            if (result == Buttons.Yes)
            {
                RemovePrivateRepositoryFromList(selectedPrivateRepository);
            }
        }

        /// <summary>
        /// Finds the row by exact name and URL, or the first fully blank row when both are empty.
        /// The last remaining row is cleared and unchecked rather than removed, so the list never
        /// becomes empty.
        /// </summary>
        private void RemovePrivateRepositoryFromList(IPrivateRepository selectedPrivateRepository)
        {
            var privateRepository =
                (!string.IsNullOrEmpty(selectedPrivateRepository.Name) || !string.IsNullOrEmpty(selectedPrivateRepository.Url)
                    ? PrivateRepositoriesList.FirstOrDefault(r => r.Name.Equals(selectedPrivateRepository.Name) && r.Url.Equals(selectedPrivateRepository.Url))
                    : PrivateRepositoriesList.FirstOrDefault(r => r.Name.Equals(string.Empty) && r.Url.Equals(string.Empty)))!;
            if (privateRepository == null)
            {
                return;
            }

            if (PrivateRepositoriesList.Count != 1)
            {
                // Removal raises CollectionChanged, which unhooks the row and saves the list.
                PrivateRepositoriesList.Remove(privateRepository);
            }
            else
            {
                privateRepository.Name = string.Empty;
                privateRepository.Url = string.Empty;
                privateRepository.IsChecked = false;
                RefreshSavedRepositoryList();
            }
        }

        private void SaveDefaultPath()
        {
            _settings.ExternalAppsDownloadFolder = ExternalAppsLocation;
            _settingsService.SaveSettings(_settings);
        }

        private void UpdateSettings()
        {
            _settings.UIScale = UIScale;
            _settings.SelectedListing = SelectedListing;
            _settingsService.SaveSettings(_settings);
        }

        /// <summary>
        /// Copies both switches into the settings and waits for the RepositoriesSelectionChanging
        /// subscriber before saving. With several subscribers, only the Task of the last one is
        /// awaited. Because the method is async void, callers continue before the save completes.
        /// </summary>
        private async void UpdateRepositoriesSettings()
        {
            _settings.IsAppStoreRepositoryChecked = IsAppStoreRepositoryChecked;
            _settings.IsPrivateRepositoryChecked = IsPrivateRepositoryChecked;

            if (RepositoriesSelectionChanging != null)
            {
                await RepositoriesSelectionChanging();
            }

            _settingsService.SaveRepositoryOptions(_settings);
            RepositoriesSelectionChanged?.Invoke(null, EventArgs.Empty);
        }
        #endregion
    }
}
