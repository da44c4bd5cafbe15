/*
 * Wraps a Repository model for editing in the UI. Name, Url and Status read and write straight
 * through to the wrapped model, while the constructors record a starting name and URL so edits can
 * be reverted. HandleChangesCommand ends an edit by keeping or restoring the name, and
 * ResetToDefaultValuesCommand restores both recorded values. Four display properties are computed
 * from Status and are re-announced whenever Status is set. GetModel hands back the same Repository
 * instance that the setters modify.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.AppStoreIntegration.Extensions;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class RepositoryViewModel : ViewModelBase
    {
        public bool SaveRepository { get; set; } = true;

        private bool _isChecked;
        private bool _isEditing;
        /// <summary>
        /// The first constructor replaces this with the passed repository; the RepositoryEntry
        /// constructor keeps this fresh instance and fills it through the Name and Url setters.
        /// </summary>
        private readonly Repository _model = new();
        /// <summary>
        /// Baseline for reverting Name; unlike the URL baseline, it moves forward each time an edit
        /// is finished.
        /// </summary>
        private string _originalName = string.Empty;
        private readonly string _originalUrl = string.Empty;
        private ObservableCollection<UIElement> _menuItems = new();

        public RepositoryViewModel(Repository repository, bool isNewEntry = false)
        {
            _model = repository;
            IsNewEntry = isNewEntry;
            IsEditing = isNewEntry;

            // New entries keep empty baselines, so resetting a new entry clears its name and URL.
            if (!IsNewEntry)
            {
                _originalName = _model.Name ?? string.Empty;
                _originalUrl = _model.Url ?? string.Empty;
            }


            HandleChangesCommand = new RelayCommand<object>(HandleChanges);
            ResetToDefaultValuesCommand = new RelayCommand(ResetToDefaultValues);
        }

        public RepositoryViewModel(RepositoryEntry repositoryEntry)
        {
            IsNewEntry = false;
            IsEditing = false;

            // The chained assignment stores the entry's value as both the current value and the
            // baseline.
            Name = _originalName = repositoryEntry.Name;
            Url = _originalUrl = repositoryEntry.Url;

            HandleChangesCommand = new RelayCommand<object>(HandleChanges);
            ResetToDefaultValuesCommand = new RelayCommand(ResetToDefaultValues);
        }

        public bool IsNewEntry { get; set; }

        public bool SaveChanges { get; set; }

        /// <summary>
        /// Requires non-blank text that Uri accepts as a well-formed relative or absolute URI; a
        /// URL of only spaces fails the first check before Uri is consulted.
        /// </summary>
        public bool IsValidEntry => !string.IsNullOrWhiteSpace(Url) && Uri.IsWellFormedUriString(Url, UriKind.RelativeOrAbsolute);

        public string Name
        {
            // A null model name is replaced by an empty string and written back to the model,
            // without raising a change notification.
            get => _model.Name ??= string.Empty;
            set
            {
                _model.Name = value;
                OnPropertyChanged();
            }
        }

        public string Url
        {
            get => _model.Url ??= string.Empty;
            set
            {
                _model.Url = value;
                OnPropertyChanged();
            }
        }

        public RepositoryStatus Status
        {
            get => _model.Status;
            set
            {
                _model.Status = value;
                OnPropertyChanged();
                // LocalizedStatus, StatusToolTip, StatusIndicator and ForegroundColor are computed
                // from Status, so each needs its own notification; any new Status-derived property
                // must be added here too.
                OnPropertyChanged(nameof(LocalizedStatus));
                OnPropertyChanged(nameof(StatusToolTip));
                OnPropertyChanged(nameof(StatusIndicator));
                OnPropertyChanged(nameof(ForegroundColor));
            }
        }

        public bool RequiresLoad
        {
            // Passes through to the model without raising change notifications.
            get => _model.RequiresLoad;
            set => _model.RequiresLoad = value;
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        public bool IsEditing
        {
            get => _isEditing;
            set
            {
                _isEditing = value;
                OnPropertyChanged(nameof(IsEditing));
            }
        }

        public ObservableCollection<UIElement> MenuItems
        {
            get => _menuItems;
            set
            {
                _menuItems = value;
                OnPropertyChanged(nameof(MenuItems));
            }
        }
        /// <summary>
        /// Statuses not listed fall back to the enum member name; the tooltip and indicator below
        /// fall back to an empty string and a transparent brush.
        /// </summary>
        public string LocalizedStatus => Status switch
        {
            RepositoryStatus.Active => StringResources.RepositoryStatus_Active,
            RepositoryStatus.Disabled => StringResources.RepositoryStatus_Disabled,
            RepositoryStatus.Loaded => StringResources.RepositoryStatus_Loaded,
            RepositoryStatus.Failed => StringResources.RepositoryStatus_Failed,
            _ => Status.ToString()
        };

        public string StatusToolTip => Status switch
        {
            RepositoryStatus.Active => StringResources.RepositoryStatus_Active_Tooltip,
            RepositoryStatus.Disabled => StringResources.RepositoryStatus_Disabled_Tooltip,
            RepositoryStatus.Loaded => StringResources.RepositoryStatus_Loaded_Tooltip,
            RepositoryStatus.Failed => StringResources.RepositoryStatus_Failed_Tooltip,
            _ => string.Empty
        };

        public Brush StatusIndicator => Status switch
        {
            RepositoryStatus.Active => XamlResourceHelper.GetBrush("Colors.Tag.Info.Foreground"),
            RepositoryStatus.Disabled => XamlResourceHelper.GetBrush("Colors.Tag.Inactive.Foreground"),
            RepositoryStatus.Loaded => XamlResourceHelper.GetBrush("Colors.Tag.Success.Foreground"),
            RepositoryStatus.Failed => XamlResourceHelper.GetBrush("Colors.Tag.Warning.Foreground"),
            _ => Brushes.Transparent
        };

        /// <summary>
        /// Only Disabled gets the secondary foreground; every other status, including unlisted
        /// ones, uses the primary one.
        /// </summary>
        public Brush ForegroundColor => Status switch
        {
            RepositoryStatus.Disabled => XamlResourceHelper.GetBrush("Colors.Foreground.Secondary"),
            _ => XamlResourceHelper.GetBrush("Colors.Foreground.Primary")
        };

        public ICommand HandleChangesCommand { get; }
        public ICommand ResetToDefaultValuesCommand { get; }

        public Repository GetModel()
        {
            return _model;
        }

        private void HandleChanges(object parameter)
        {
            // The parameter must be a string such as "True"; null, non-string or unparsable values
            // leave save false, which reverts the name.
            bool.TryParse(parameter as string, out var save);
            SaveChanges = save;

            if (!SaveChanges)
            {
                Name = _originalName;
            }

            // Normalization runs whether the edit was saved or cancelled, so a cancelled edit also
            // stores the normalized original name.
            Name = Name.NormalizeRepositoryName();

            IsEditing = false;
            // The finished name becomes the new baseline, so a later reset returns to it rather
            // than to the constructed value; the URL is neither reverted nor rebaselined here.
            _originalName = Name;
            IsNewEntry = false;
        }

        private void ResetToDefaultValues()
        {
            Name = _originalName;
            Url = _originalUrl;
        }
    }
}
