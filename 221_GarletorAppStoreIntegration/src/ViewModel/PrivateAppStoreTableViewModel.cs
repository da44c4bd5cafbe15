/*
 * Backs an editable table of private app store repositories, loaded from and saved to the settings
 * service. Each row is a RepositoryViewModel with its own context menu, and the table watches both
 * the collection and every row's PropertyChanged. Any edit other than checking a row sets
 * ArePendingChanges, a name edit renames duplicate names, and an edit cancelled on a new row
 * removes it. Saving awaits RepositoriesSelectionChanging, writes cloned models, refreshes the
 * plugin service, raises RepositoriesSelectionChanged and then clears the pending flag. Import and
 * export move checked rows as JSON lists of name and URL. Dispose detaches the handlers, asks
 * about rows that fail validation, renames duplicates and writes the rows that are kept.
 */
using Garletor.AppStoreIntegration.Extensions;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.Desktop.Platform.Services;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Command = Garletor.Platform.UI.Command.RelayCommand;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Clipboard = System.Windows.Clipboard;

namespace Garletor.AppStoreIntegration.ViewModel
{
    /// <summary>
    /// Repositories exists from construction onward, because the constructor calls
    /// LoadRepositories. Every row it holds is subscribed to RepositoryPropertyChanged until it is
    /// removed or the instance is disposed.
    /// </summary>
    public class PrivateAppStoreTableViewModel : ViewModelBase, IDisposable
    {
        private readonly IAppStoreIntegration _appStoreIntegration;

        private bool _selectAll;

        private bool _arePendingChanges;

        private ObservableCollection<RepositoryViewModel> _repositories;

        private readonly ILogger<PrivateAppStoreTableViewModel> _logger;
        private readonly IManageFileDialog _manageFileDialog;

        public ICommand AddNewRepositoryCommand { get; }
        public ICommand ExportSelectedRepositoriesCommand { get; }
        public ICommand ImportRepositoriesCommand { get; set; }
        public ICommand EditSelectedRepositoriesCommand { get; }
        public ICommand RemoveSelectedRepositoriesCommand { get; }
        public ICommand DEVMODE_ReloadRepositoriesCommand { get; }
        public ICommand ActivateRepositoryCommand { get; }
        public ICommand DisableRepositoryCommand { get; }
        public ICommand RemoveRepositoryCommand { get; }
        public ICommand EditRepositoryCommand { get; }
        public ICommand SwitchRepositoriesAtIndexCommand { get; }
        public ICommand SaveChangesCommand { get; }
        public ICommand LoadRepositoryCommand { get; }
        public ICommand CopyUrlCommand { get; }

        /// <summary>
        /// This is a Func&lt;Task&gt; rather than an EventHandler so saving can await its
        /// subscribers. With several subscribers, invoking it returns only the last one's task.
        /// </summary>
        public event Func<Task> RepositoriesSelectionChanging;
        public event EventHandler RepositoriesSelectionChanged;

        public PrivateAppStoreTableViewModel(IAppStoreIntegration appStoreIntegration,
            ILogger<PrivateAppStoreTableViewModel> logger, IManageFileDialog manageFileDialog)
        {
            _appStoreIntegration = appStoreIntegration;
            _logger = logger;
            _manageFileDialog = manageFileDialog;

            // The commands are created before LoadRepositories below, because
            // CreateMenuItemsForRepository puts them into each row's menu and would otherwise
            // capture null.
            AddNewRepositoryCommand = new Command(() => AddNewRepository());
            EditSelectedRepositoriesCommand = new Command(EditSelectedRepositories);
            ExportSelectedRepositoriesCommand = new Command(ExportRepositories);
            ImportRepositoriesCommand = new Command(ImportRepositories);
            RemoveSelectedRepositoriesCommand = new Command(RemoveSelectedRepositories);
            DEVMODE_ReloadRepositoriesCommand = new Command(DEVMODE_ReloadRepositories);
            ActivateRepositoryCommand = new RelayCommand<RepositoryViewModel>(ActivateRepository);
            DisableRepositoryCommand = new RelayCommand<RepositoryViewModel>(DisableRepository);
            RemoveRepositoryCommand = new RelayCommand<RepositoryViewModel>(RemoveRepository);
            EditRepositoryCommand = new RelayCommand<RepositoryViewModel>(EditRepository);
            // The command parameter is a pair of indices whose two items are passed to Swap on the
            // collection.
            SwitchRepositoriesAtIndexCommand = new RelayCommand<(int, int)>(x => SwitchRepositoriesAtIndex(x.Item1, x.Item2));
            LoadRepositoryCommand = new RelayCommand<RepositoryViewModel>(LoadRepositoryAsync);
            CopyUrlCommand = new RelayCommand<RepositoryViewModel>(CopyUrl);
            SaveChangesCommand = new Command(SaveChangesAsync);


            LoadRepositories();
        }

        /// <summary>
        /// If the file read returns null, or the JSON is the literal null, nothing happens.
        /// Malformed JSON is logged and nothing is added. Otherwise each entry becomes a new row
        /// through AddNewRepository, so the collection handler marks changes pending for each one.
        /// </summary>
        private void ImportRepositories()
        {
            var jsonData = _manageFileDialog.ReadFile();
            if (jsonData == null)
            {
                return;
            }

            List<RepositoryEntry> entries;
            try
            {
                entries = JsonConvert.DeserializeObject<List<RepositoryEntry>>(jsonData);
            }
            catch (JsonException ex)
            {
                _logger.LogError(ex, nameof(ImportRepositories));
                return;
            }

            if (entries == null)
            {
                return;
            }

            foreach (var entry in entries)
            {
                AddNewRepository(entry);
            }
        }

        private void ExportRepositories()
        {
            // Only checked rows are written, and only their Name and Url. An export with nothing
            // checked therefore saves an empty JSON array.
            _manageFileDialog.SaveFile(JsonConvert.SerializeObject(GetSelectedRepositoryEntries()));
        }

        private List<RepositoryEntry> GetSelectedRepositoryEntries()
        {
            var selectedRepos = Repositories
                .Where(repo => repo.IsChecked)
                .Select(r => new RepositoryEntry() {Name = r.Name, Url = r.Url});

            return selectedRepos.ToList();
        }

        private void CopyUrl(RepositoryViewModel repository)
        {
            var url = repository.Url;
            Clipboard.SetText(url);
        }

        /// <summary>
        /// The repository is flagged for loading and the whole list, with that flag set, is written
        /// to settings before the full save runs. The flag is cleared only after that save. The
        /// Changing event is invoked here without awaiting its task, and the save invokes it again.
        /// </summary>
        private async void LoadRepositoryAsync(RepositoryViewModel repository)
        {
            RepositoriesSelectionChanging?.Invoke();

            repository.RequiresLoad = true;
            var repositories = Repositories.Select(repo => repo.GetModel());
            _appStoreIntegration.SettingsService.SavePrivateRepositories(repositories);
            // The save is awaited, so the lines below run only after it finishes.
            await SaveChangesAndWaitAsync();

            repository.RequiresLoad = false;

            RepositoriesSelectionChanged?.Invoke(null, EventArgs.Empty);
        }

        private async void SaveChangesAsync()
        {
            await SaveChangesAndWaitAsync();
        }

        private async Task SaveChangesAndWaitAsync()
        {
            try
            {
                // With no subscribers, the null-conditional call yields null, and the fallback to
                // a completed task keeps the await valid.
                await (RepositoriesSelectionChanging?.Invoke() ?? Task.CompletedTask);

                // Clones are saved, so later edits to the rows do not change the objects held by
                // the settings service.
                _appStoreIntegration.SettingsService.SavePrivateRepositories(Repositories.Select(r => r.GetModel().Clone()));
                _appStoreIntegration.PluginService.RefreshService();

                RepositoriesSelectionChanged?.Invoke(null, EventArgs.Empty);

                // This is reached only after the save and refresh succeed. If either throws, the
                // error is logged and ArePendingChanges stays true.
                ArePendingChanges = false;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, nameof(SaveChangesAsync));
            }
        }

        /// <summary>
        /// Setting this checks or unchecks every row. Each row's IsChecked change goes through
        /// RepositoryPropertyChanged, which recomputes _selectAll from all rows and leaves it equal
        /// to the value set here.
        /// </summary>
        public bool SelectAll
        {
            get => _selectAll;
            set
            {
                _selectAll = value;

                foreach (var repo in Repositories)
                {
                    repo.IsChecked = value;
                }
                OnPropertyChanged(nameof(IsAnyRepositoryChecked));
            }
        }

        public bool ArePendingChanges
        {
            get => _arePendingChanges;
            set
            {
                _arePendingChanges = value;
                OnPropertyChanged("ArePendingChanges");
            }
        }

        /// <summary>
        /// This is recomputed on every read. Code that changes rows or the collection raises its
        /// name by hand, because it has no backing field.
        /// </summary>
        public bool IsAnyRepositoryChecked => Repositories.Any(repo => repo.IsChecked);

        public ObservableCollection<RepositoryViewModel> Repositories
        {
            get => _repositories;
            set
            {
                _repositories = value;
                OnPropertyChanged("Repositories");
            }
        }

        /// <summary>
        /// The collection is created and its CollectionChanged handler attached only on the first
        /// call, so later reloads reuse the same instance. Clear raises a reset action, which
        /// RepositoriesCollectionChanged does not handle. Each added row still passes through its
        /// Add case, which sets RequiresLoad on the row and marks changes pending.
        /// </summary>
        private void LoadRepositories()
        {
            if (Repositories == null)
            {
                Repositories = new ObservableCollection<RepositoryViewModel>();
                Repositories.CollectionChanged += RepositoriesCollectionChanged;
            }

            Repositories.Clear();

            var repositories = _appStoreIntegration.SettingsService.GetPrivateRepositories();

            foreach (var repo in repositories)
            {
                // The stored model's RequiresLoad is reset before the row view model wraps it.
                repo.RequiresLoad = false;
                var vm = new RepositoryViewModel(repo, false);
                CreateMenuItemsForRepository(vm);
                vm.PropertyChanged += RepositoryPropertyChanged;
                Repositories.Add(vm);
            }

            OnPropertyChanged(nameof(IsAnyRepositoryChecked));
        }


        private void DEVMODE_ReloadRepositories()
        {
            LoadRepositories();
        }



        private void AddNewRepository(RepositoryEntry repositoryEntry = null)
        {
            // Without an entry, a blank Repository is wrapped with true as the second argument,
            // while LoadRepositories passes false for stored ones.
            var vm = repositoryEntry != null ? new RepositoryViewModel(repositoryEntry) : new RepositoryViewModel(new Repository(), true);


            CreateMenuItemsForRepository(vm);
            vm.PropertyChanged += RepositoryPropertyChanged;
            Repositories.Add(vm);
            OnPropertyChanged(nameof(IsAnyRepositoryChecked));
        }

        private void RemoveSelectedRepositories()
        {
            var currentSelection = new List<RepositoryViewModel>();

            // The selection is lazy over Repositories, so it is copied into a list first. Removing
            // rows while still enumerating it would make the enumeration throw. Each row is
            // unchecked before removal, which updates SelectAll through the property handler.
            foreach (var repo in GetCurrentSelection())
            {
                repo.IsChecked = false;
                currentSelection.Add(repo);
            }

            currentSelection.ForEach(repo => RemoveRepositoryCommand.Execute(repo));
            OnPropertyChanged(nameof(IsAnyRepositoryChecked));
        }

        private void EditSelectedRepositories()
        {
            for (var i = 0; i < Repositories.Count; i++)
                if (Repositories[i].IsChecked)
                    EditRepository(Repositories[i]);
        }

        private void EditRepository(RepositoryViewModel repo)
        {
            repo.IsEditing = true;
        }

        private void RemoveRepository(RepositoryViewModel repo)
        {
            // The row is detached before removal so it can no longer mark changes pending or take
            // part in duplicate renaming once it is out of the table.
            repo.PropertyChanged -= RepositoryPropertyChanged;
            Repositories.Remove(repo);
            OnPropertyChanged(nameof(IsAnyRepositoryChecked));
        }

        private void ActivateRepository(RepositoryViewModel repo)
        {
            repo.Status = RepositoryStatus.Active;
            // The menu is rebuilt because the Refresh item's IsEnabled and the choice between
            // Activate and Disable are fixed when the menu is built.
            CreateMenuItemsForRepository(repo);
        }

        private void DisableRepository(RepositoryViewModel repo)
        {
            repo.Status = RepositoryStatus.Disabled;
            CreateMenuItemsForRepository(repo);
        }

        private void SwitchRepositoriesAtIndex(int i, int j)
        {
            Repositories.Swap(i, j);
        }

        /// <summary>
        /// The menu has Refresh, which is disabled for disabled rows, then Activate or Disable
        /// depending on status, then Edit, Copy URL and a bold Delete, with separators between the
        /// groups. Every item passes the row itself as its command parameter.
        /// </summary>
        private void CreateMenuItemsForRepository(RepositoryViewModel repo)
        {
            var subMenuItems = new ObservableCollection<UIElement>
            {
                new MenuItem
                {
                    Header = "Refresh",
                    Command = LoadRepositoryCommand,
                    CommandParameter = repo,
                    IsEnabled = repo.Status != RepositoryStatus.Disabled
                }
            };

            if (repo.Status == RepositoryStatus.Disabled)
            {
                subMenuItems.Add(new MenuItem
                {
                    Header = "Activate",
                    Command = ActivateRepositoryCommand, 
                    CommandParameter = repo
                });
            }
            else
            {
                subMenuItems.Add(new MenuItem
                {
                    Header = "Disable",
                    Command = DisableRepositoryCommand, 
                    CommandParameter = repo
                });
            }

            subMenuItems.Add(new Separator());

            subMenuItems.Add(new MenuItem
            {
                Header = "Edit",
                Command = EditRepositoryCommand, 
                CommandParameter = repo
            });

            subMenuItems.Add(new MenuItem
            {
                Header = "Copy URL",
                Command = CopyUrlCommand, 
                CommandParameter = repo
            });

            subMenuItems.Add(new Separator());

            subMenuItems.Add(new MenuItem
            {
                Header = "Delete",
                Command = RemoveRepositoryCommand, 
                CommandParameter = repo, 
                FontWeight = FontWeights.DemiBold
            });

            repo.MenuItems = subMenuItems;
        }

        private void CheckForDuplicatedNames()
        {
            // Rows are grouped by normalized name, and only groups with more than one row are
            // renamed.
            var duplicates = Repositories
                .GroupBy(r => r.Name.NormalizeRepositoryName())
                .Where(g => g.Count() > 1);

            foreach (var group in duplicates)
            {
                // Within a group ordered by current name, the first named row takes the group key
                // and later ones take "(2) key", "(3) key" and so on. For example, two rows
                // normalizing to key K become K and "(2) K". Blank names are skipped and do not
                // advance the counter.
                var i = 1;
                foreach (var r in group.OrderBy(r => r.Name))
                {
                    if (string.IsNullOrWhiteSpace(r.Name))
                    {
                        continue;
                    }

                    var baseName = group.Key;
                    var expectedName = i == 1 ? baseName : $"({i}) {baseName}";
                    if (r.Name != expectedName)
                    {
                        // The handler is detached around the rename so the forced Name change does
                        // not call this method again or mark changes pending.
                        r.PropertyChanged -= RepositoryPropertyChanged;
                        r.Name = expectedName;
                        r.PropertyChanged += RepositoryPropertyChanged;
                    }

                    i++;
                }
            }
        }

        private void RepositoryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is RepositoryViewModel viewmodel)) return;

            // Checking or unchecking is selection only. Every other property change counts as an
            // unsaved edit.
            if (e.PropertyName != nameof(RepositoryViewModel.IsChecked))
            {
                ArePendingChanges = true;
            }

            switch (e.PropertyName)
            {
                case nameof(RepositoryViewModel.Name):
                    CheckForDuplicatedNames();
                    break;

                case nameof(RepositoryViewModel.IsChecked):
                    // This assigns the field, not the property, so the rows are not all rewritten.
                    // The notification still updates the bound checkbox.
                    var selectAll = Repositories.All(r => r.IsChecked);
                    _selectAll = selectAll;
                    OnPropertyChanged(nameof(SelectAll));
                    OnPropertyChanged(nameof(IsAnyRepositoryChecked));
                    break;

                case nameof(RepositoryViewModel.IsEditing):
                    // When editing ends on a new row without SaveChanges, the row is removed
                    // again, so cancelling an add leaves no blank entry.
                    if (viewmodel.IsNewEntry && !viewmodel.SaveChanges)
                    {
                        RemoveRepositoryCommand.Execute(viewmodel);
                    }
                    break;
            }
        }

        private void RepositoriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    // Only the first new item is examined. Single Add calls raise one item each,
                    // and non-row items leave the state untouched.
                    if (!(e.NewItems[0] is RepositoryViewModel viewmodel)) return;
                    ArePendingChanges = true;
                    viewmodel.RequiresLoad = true;
                    break;
                }
                case NotifyCollectionChangedAction.Remove:
                {
                    ArePendingChanges = true;
                    // With no rows left, SelectAll goes back to false so the header checkbox does
                    // not stay checked over an empty table.
                    if (Repositories.Count == 0)
                        SelectAll = false;
                    break;
                }
            }
        }


        private IEnumerable<RepositoryViewModel> GetCurrentSelection()
        {
            return Repositories.Where(repo => repo.IsChecked);
        }

        public void Dispose()
        {
            // The collection handler is detached and each row's PropertyChanged is detached in the
            // loop, so the renames and flag changes below do not mark changes pending.
            Repositories.CollectionChanged -= RepositoriesCollectionChanged;
            var exit = false;
            var askAgain = true;
            foreach (var repo in Repositories)
            {
                repo.RequiresLoad = true; //Mark to refresh repository upon OK.
                repo.PropertyChanged -= RepositoryPropertyChanged;
                if (string.IsNullOrWhiteSpace(repo.Name))
                {
                    // A blank name is replaced with Value_Undefined before validation and
                    // renaming, so every saved row has a name.
                    repo.Name = StringResources.Value_Undefined;
                }

                if (repo.IsValidEntry)
                {
                    continue;
                }

                // While askAgain is true, each invalid row gets a prompt. An OK result keeps the
                // row, Yes keeps it, and No drops it by clearing SaveRepository. Once the dialog's
                // second value comes back true, later invalid rows get no prompt and reuse the
                // last Yes or No answer held in exit.
                if (askAgain)
                {
                    var dialogResult = _appStoreIntegration.MessageService.AskRepeatedQuestion($"The URL for the repository \"{repo.Name}\" appears to be invalid. Would you like to keep it in the list?", "Invalid Repository URL", Buttons.YesNo);
                    if (askAgain && dialogResult.Item2)
                    {
                        askAgain = false;
                    }

                    if (dialogResult.Item1 == Buttons.OK)
                    {
                        continue;
                    }

                    exit = dialogResult.Item1 == Buttons.Yes;
                }

                if (!exit)
                {
                    repo.SaveRepository = false;
                }
            }

            // Duplicates are renamed after blank names are filled in, so the placeholder names
            // also get numbered when several rows share them.
            CheckForDuplicatedNames();
            // Only rows still marked SaveRepository are written, as clones, and this list replaces
            // the stored private repositories.
            var repositories = Repositories.Where(repo => repo.SaveRepository).Select(vm => vm.GetModel().Clone()).ToList();

            _appStoreIntegration.SettingsService.SavePrivateRepositories(repositories);
        }
    }
}
