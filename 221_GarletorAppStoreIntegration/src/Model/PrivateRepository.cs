/*
 * A user-entered private plugin repository with change notification for WPF binding. Name and Url
 * also notify CanUseRepository, so a bound control re-checks whether both are filled. The add and
 * remove commands are excluded from JSON, so saved settings hold only the data.
 */
using System.Windows.Input;
using Newtonsoft.Json;
using Garletor.AppStoreIntegration.Extensions;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.AppStoreIntegration.Model
{
    public class PrivateRepository : ViewModelBase, IPrivateRepository
    {
        private string _name;
        private string _url;
        private bool _isChecked;

        public string Name
        {
            get => _name;
            set
            {
                // Returning early on an unchanged value avoids raising notifications that nothing
                // needs.
                if (_name == value)
                {
                    return;
                }

                _name = value;

                OnPropertyChanged(nameof(Name));
                // CanUseRepository is computed from Name and Url, so it must be re-announced
                // whenever either one changes.
                OnPropertyChanged(nameof(CanUseRepository));
            }
        }

        public string Url
        {
            get => _url;
            set
            {
                if (_url == value)
                {
                    return;
                }

                _url = value;

                OnPropertyChanged(nameof(Url));
                OnPropertyChanged(nameof(CanUseRepository));
            }
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        public bool CanUseRepository
        {
            // Both must be non-empty; a whitespace-only name or URL still passes.
            get => !string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Url);
        }

        /// <summary>
        /// Commands are wired at runtime, so they are left out of serialized settings.
        /// </summary>
        [JsonIgnore]
        public ICommand AddRepositoryCommand { get; set; }

        [JsonIgnore]
        public ICommand RemoveRepositoryCommand { get; set; }

    }
}
