/*
 * Backs the settings panel: it loads the stored settings once, copies them into its fields without
 * triggering saves, and writes each later change straight back through the settings service.
 * Folder choices are saved on assignment, the external apps folder only if it exists. Repository
 * flags and the private repository list are saved as repository options. Every repository row
 * shares this view model's add and remove commands, and its changes are validated and saved
 * through subscriptions that InitializeRepositoryList sets up, CollectionChanged maintains and
 * Dispose removes, with Message holding the latest validation text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.ViewModel.Interface;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class SettingsControlViewModel : BaseModel, IDisposable
    {
        private readonly IDirectory _directory;
        private readonly IFolderSelectDialog _folderSelectDialog;
        private readonly IMessageService _messageService;
        /// <summary>
        /// The single settings object loaded in the constructor; every setter changes it and saves
        /// the whole object.
        /// </summary>
        private readonly Settings _settings;
        private readonly ISettingsService _settingsService;

        private ICommand _addRepositoryCommand;

        private ICommand _changeDownloadPathCommand;
        private string _externalAppsLocation;
        private bool _isAppStoreRepositoryChecked;
        private bool _isPrivateRepositoryChecked;
        private string _message;
        private ObservableCollection<PrivateRepository> _privateRepositoriesList;

        private ICommand _removeRepositoryCommand;

        private string _selectedLocation;
        public SettingsControlViewModel(ISettingsService settingsService, IFolderSelectDialog folderSelectDialog, IDirectory directory, IMessageService messageService)
        {
            _folderSelectDialog = folderSelectDialog;
            _directory = directory;
            _settingsService = settingsService;
            _messageService = messageService;
            _message = string.Empty;

            // retrieve Settings
            _settings = _settingsService.LoadSettings();
            // Fields are set directly rather than through the setters, so loading neither saves
            // again nor checks the folder.
            _selectedLocation = _settings.PluginsFolder;
            _externalAppsLocation = _settings.ExternalAppsDownloadFolder;
            _isPrivateRepositoryChecked = _settings.IsPrivateRepositoryChecked;
            _isAppStoreRepositoryChecked = _settings.IsAppStoreRepositoryChecked;

            // Must run after _settings is loaded, because the list is built from its repositories.
            InitializeRepositoryList();
        }

        public ICommand AddRepositoryCommand => _addRepositoryCommand ?? (_addRepositoryCommand = new RelayCommand(AddRepo));

        public ICommand ChangeDownloadPathCommand => _changeDownloadPathCommand ?? (_changeDownloadPathCommand = new RelayCommand(ChangeDownloadFolder));

        public string ExternalAppsLocation
        {
            get => _externalAppsLocation;
            set
            {
                if (_externalAppsLocation == value)
                {
                    return;
                }

                _externalAppsLocation = value;
                OnPropertyChanged(nameof(ExternalAppsLocation));
                // The field and bindings change even when the folder is missing; only the saved
                // setting waits for an existing folder.
                SaveDefaultPath();
            }
        }

        public bool IsAppStoreRepositoryChecked
        {
            get => _isAppStoreRepositoryChecked;
            set
            {
                if (_isAppStoreRepositoryChecked == value)
                {
                    return;
                }

                _isAppStoreRepositoryChecked = value;
                OnPropertyChanged(nameof(IsAppStoreRepositoryChecked));
                // Saved immediately on each real change.
                _settings.IsAppStoreRepositoryChecked = IsAppStoreRepositoryChecked;
                _settingsService.SaveRepositoryOptions(_settings);
            }
        }

        public bool IsPrivateRepositoryChecked
        {
            get => _isPrivateRepositoryChecked;
            set
            {
                if (_isPrivateRepositoryChecked == value)
                {
                    return;
                }

                _isPrivateRepositoryChecked = value;
                OnPropertyChanged(nameof(IsPrivateRepositoryChecked));
                _settings.IsPrivateRepositoryChecked = IsPrivateRepositoryChecked;
                _settingsService.SaveRepositoryOptions(_settings);
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                if (_message == value)
                {
                    return;
                }

                _message = value;
                OnPropertyChanged(nameof(Message));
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

        public ICommand RemoveRepositoryCommand => _removeRepositoryCommand ?? (_removeRepositoryCommand = new RelayCommand<object>(RemoveRepo));

        public string SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                // No equality check here, so assigning the same path still saves the settings.
                _selectedLocation = value;
                OnPropertyChanged(nameof(SelectedLocation));
                _settings.PluginsFolder = SelectedLocation;
                _settingsService.SaveSettings(_settings);
            }
        }

        /// <summary>
        /// Removes the row and collection handlers added by InitializeRepositoryList so they no
        /// longer call into this instance.
        /// </summary>
        public void Dispose()
        {
            foreach (var privateRepository in _privateRepositoriesList)
            {
                if (privateRepository == null)
                {
                    continue;
                }

                privateRepository.PropertyChanged -= PrivateRepositoryPropertyChanged;
            }

            if (PrivateRepositoriesList != null)
            {
                PrivateRepositoriesList.CollectionChanged -= PrivateRepositoriesList_CollectionChanged;
            }
        }

        /// <summary>
        /// Appends a blank row wired to the shared commands; after initialization CollectionChanged
        /// subscribes it, and adding it saves nothing until a valid URL is entered.
        /// </summary>
        private void AddRepo()
        {
            PrivateRepositoriesList.Add(
                new PrivateRepository
                {
                    Name = string.Empty,
                    Url = string.Empty,
                    AddRepositoryCommand = AddRepositoryCommand,
                    RemoveRepositoryCommand = RemoveRepositoryCommand
                }
            );
        }

        private void ChangeDownloadFolder()
        {
            // Only an accepted dialog changes the folder, and the choice then goes through
            // ExternalAppsLocation and its existence check.
            if (_folderSelectDialog.ShowDialog())
            {
                ExternalAppsLocation = _folderSelectDialog.FileName;
            }
        }

        private void InitializeRepositoryList()
        {
            // An empty saved list gets one blank row, so there is always a row to edit; that row
            // is added before CollectionChanged is subscribed, so the loop below wires it up.
            _privateRepositoriesList = new ObservableCollection<PrivateRepository>(_settings.PrivateRepositoryList);
            if (_privateRepositoriesList.Count == 0)
            {
                AddRepo();
            }

            foreach (var privateRepository in _privateRepositoriesList)
            {
                if (privateRepository == null)
                {
                    continue;
                }

                // Every row, loaded or blank, gets this instance's commands and change handler.
                privateRepository.AddRepositoryCommand = AddRepositoryCommand;
                privateRepository.RemoveRepositoryCommand = RemoveRepositoryCommand;
                privateRepository.PropertyChanged += PrivateRepositoryPropertyChanged;
            }

            // Subscribed last, so rows added or removed from now on are wired and unwired by
            // PrivateRepositoriesList_CollectionChanged.
            PrivateRepositoriesList.CollectionChanged += PrivateRepositoriesList_CollectionChanged;
        }

        private void PrivateRepositoriesList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems is { Count: > 0 })
            {
                foreach (var item in e.NewItems.OfType<PrivateRepository>())
                {
                    item.PropertyChanged += PrivateRepositoryPropertyChanged;
                }
            }

            if (e.OldItems is { Count: > 0 })
            {
                foreach (var privateRepository in e.OldItems.OfType<PrivateRepository>())
                {
                    privateRepository.PropertyChanged -= PrivateRepositoryPropertyChanged;
                }

                // Only a Remove saves the list; an Add waits for the new row to validate, and a
                // Replace unsubscribes old rows without saving.
                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    RefreshSavedRepositoryList();
                }
            }
        }

        /// <summary>
        /// Rows without a URL are ignored, so a name typed first is not saved until a URL is given.
        /// A valid URL is trimmed; a changed URL is saved unless RepositoryAlreadyExist reports a
        /// duplicate, a Name or IsChecked change is also saved, and other properties are only
        /// trimmed. An invalid URL sets UrlNotValid and saves nothing.
        /// </summary>
        private void PrivateRepositoryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Message = string.Empty;
            var changedRepository = (PrivateRepository)sender;
            if (changedRepository == null || string.IsNullOrEmpty(changedRepository.Url))
            {
                return;
            }

            var isValidUri = _settingsService.IsValidUri(changedRepository.Url);
            if (isValidUri)
            {
                changedRepository.Url = changedRepository.Url.Trim();
                if (e.PropertyName.Equals(nameof(PrivateRepository.Url)))
                {
                    if (!_settingsService.RepositoryAlreadyExist(changedRepository))
                    {
                        RefreshSavedRepositoryList();
                    }
                    else
                    {
                        Message = PluginResources.RepositoryAlreadyExists;
                    }
                }
            }
            else
            {
                Message = PluginResources.UrlNotValid;
            }

            // Reuses isValidUri, so a name or check change on a row with an invalid URL is not
            // saved.
            if ((e.PropertyName.Equals(nameof(PrivateRepository.IsChecked)) || e.PropertyName.Equals(nameof(PrivateRepository.Name))) && isValidUri)
            {
                RefreshSavedRepositoryList();
            }
        }

        private void RefreshSavedRepositoryList()
        {
            // Where is deferred, so the settings hold a query over PrivateRepositoriesList that is
            // evaluated each time it is enumerated; the condition keeps every row whose Url is not
            // null, empty strings included.
            var associatedRepos = PrivateRepositoriesList.Where(
                u => u.Url != null || !string.IsNullOrEmpty(u.Url)
            );
            _settings.PrivateRepositoryList = associatedRepos;
            _settingsService.SaveRepositoryOptions(_settings);
        }

        private void RemoveRepo(object obj)
        {
            // The command parameter must be the row to remove; a null parameter only clears
            // Message.
            var selectedRepositoryViewModel = (IPrivateRepository)obj;
            Message = string.Empty;
            if (selectedRepositoryViewModel == null)
            {
                return;
            }

            // A row named Tools yields The0Repository formatted with Tools; an unnamed row uses
            // ThisRepository.
            var repositoryName = !string.IsNullOrEmpty(selectedRepositoryViewModel.Name)
                ? string.Format(PluginResources.The0Repository, selectedRepositoryViewModel.Name)
                : PluginResources.ThisRepository;


            var result = _messageService.AskQuestion(
                string.Format(PluginResources.RemoveRepositoryMessage, repositoryName),
                PluginResources.Remove
            );
            // Only an explicit Yes removes; any other answer leaves the list unchanged.
            if (result == Buttons.Yes)
            {
                RemoveRepositoryFromList(selectedRepositoryViewModel);
            }
        }

        private void RemoveRepositoryFromList(IPrivateRepository selectedRepo)
        {
            PrivateRepository repoToRemove = null;
            // Rows are matched on both Name and Url; a selection with neither matches the first
            // fully blank row.
            if (!string.IsNullOrEmpty(selectedRepo.Name) || !string.IsNullOrEmpty(selectedRepo.Url))
            {
                repoToRemove = PrivateRepositoriesList.FirstOrDefault(r => r.Name.Equals(selectedRepo.Name) && r.Url.Equals(selectedRepo.Url));
            }
            else
            {
                repoToRemove = PrivateRepositoriesList.FirstOrDefault(r => r.Name.Equals(string.Empty) && r.Url.Equals(string.Empty));
            }

            if (repoToRemove != null)
            {
                // The last row is blanked rather than removed, keeping at least one row as
                // initialization does; with no Remove event, the list is saved explicitly.
                if (PrivateRepositoriesList.Count == 1)
                {
                    repoToRemove.Name = string.Empty;
                    repoToRemove.Url = string.Empty;
                    repoToRemove.IsChecked = false;
                    RefreshSavedRepositoryList();
                }
                else
                {
                    // Raises CollectionChanged with Remove, which unsubscribes the row and saves
                    // the list.
                    PrivateRepositoriesList.Remove(repoToRemove);
                }
            }
        }

        /// <summary>
        /// A missing folder leaves the saved setting unchanged and sets Message to SelectedFolder
        /// followed by ItemDoesNotExist formatted with the path; an existing folder clears Message
        /// and saves.
        /// </summary>
        private void SaveDefaultPath()
        {
            //check that directory exists
            if (_directory.Exists(ExternalAppsLocation))
            {
                Message = string.Empty;
                _settings.ExternalAppsDownloadFolder = ExternalAppsLocation;
                _settingsService.SaveSettings(_settings);
            }
            else
            {
                Message = $"{PluginResources.SelectedFolder} {string.Format(PluginResources.ItemDoesNotExist, ExternalAppsLocation)}";
            }
        }
    }
}
