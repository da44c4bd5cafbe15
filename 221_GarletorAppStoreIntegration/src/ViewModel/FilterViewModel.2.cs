/*
 * Holds the search and filter state for the app-store list: a text query, a sort option, and one
 * combined selection of category and pricing entries. Each of these can be switched off through
 * constructor flags. Setting the query, the selection or the sort option raises QueryChanged,
 * FiltersChanged or SortingChanged, which a listening view model uses to refilter or resort.
 * Category entries come from the plugin service and pricing entries are built here, and each
 * entry's IsSelectedChanged adds it to or removes it from FiltersSelection. The clear command
 * reruns the whole setup, which rebuilds the entries and resets the query and the sort option.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class FilterViewModel : ViewModelBase
    {
        private readonly IPluginService _pluginService;
        /// <summary>
        /// A mixed list of the currently selected CategoryDetails and PricingFilter entries, which
        /// the listener separates by type.
        /// </summary>
        private ObservableCollection<EnhancedComboBox.MultiSelectModel> _filtersSelection;
        private ObservableCollection<string> _sortOptions;
        private List<CategoryDetails> _categories;
        private List<PricingFilter> _pricing;
        private bool _isCategoryFilteringEnabled;
        private bool _isPricingFilteringEnabled;
        private bool _isSortingEnabled;
        private string _selectedSortOption;
        private string _filterQuery;

        /// <summary>
        /// Raised by the property setters and by OnIsSelectedChanged; each is invoked with ?., so a
        /// missing handler is allowed.
        /// </summary>
        public event EventHandler QueryChanged;
        public event EventHandler FiltersChanged;
        public event EventHandler SortingChanged;

        /// <summary>
        /// The flags are set before ConfigureFiltersAndSorting runs because the setup skips any
        /// disabled filter kind or sorting. Their setters are private, so they stay fixed after
        /// construction.
        /// </summary>
        public FilterViewModel(IPluginService pluginService, bool isCategoryFilteringEnabled = true, bool isPricingFilteringEnabled = true, bool isSortingEnabled = true)
        {
            _pluginService = pluginService;

            IsCategoryFilteringEnabled = isCategoryFilteringEnabled;
            IsPricingFilteringEnabled = isPricingFilteringEnabled;
            IsSortingEnabled = isSortingEnabled;
            
            // Clearing reuses the full setup rather than only emptying the selection.
            ClearSelectedFiltersCommand = new RelayCommand(ConfigureFiltersAndSorting);

            ConfigureFiltersAndSorting();
        }

        #region Properties

        public ObservableCollection<EnhancedComboBox.MultiSelectModel> FiltersSelection
        {
            get => _filtersSelection;
            set
            {
                _filtersSelection = value;
                OnPropertyChanged(nameof(FiltersSelection));
                // Replacing the collection counts as a filter change. Adding to it or removing
                // from it does not pass through here, so OnIsSelectedChanged raises FiltersChanged
                // itself.
                FiltersChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ObservableCollection<string> SortOptions
        {
            get => _sortOptions;
            private set
            {
                _sortOptions = value;
                OnPropertyChanged(nameof(SortOptions));
            }
        }

        public List<CategoryDetails> Categories
        {
            get => _categories;
            private set
            {
                _categories = value;
                OnPropertyChanged(nameof(Categories));
            }
        }

        public List<PricingFilter> Pricing
        {
            get => _pricing;
            private set
            {
                _pricing = value;
                OnPropertyChanged(nameof(Pricing));
            }
        }

        public string FilterQuery
        {
            get => _filterQuery;
            set
            {
                _filterQuery = value;
                OnPropertyChanged(nameof(FilterQuery));
                // The new query text, not this instance, is passed as the sender.
                QueryChanged?.Invoke(value, EventArgs.Empty);
            }
        }

        public string SelectedSortOption
        {
            get => _selectedSortOption;
            set
            {
                _selectedSortOption = value;
                OnPropertyChanged(nameof(SelectedSortOption));
                // The new option text is passed as the sender.
                SortingChanged?.Invoke(value, EventArgs.Empty);
            }
        }

        public bool IsCategoryFilteringEnabled
        {
            get => _isCategoryFilteringEnabled;
            private set
            {
                _isCategoryFilteringEnabled = value;
                OnPropertyChanged(nameof(IsCategoryFilteringEnabled));
            }
        }

        public bool IsPricingFilteringEnabled
        {
            get => _isPricingFilteringEnabled;
            private set
            {
                _isPricingFilteringEnabled = value;
                OnPropertyChanged(nameof(IsPricingFilteringEnabled));
            }
        }

        public bool IsSortingEnabled
        {
            get => _isSortingEnabled;
            private set
            {
                _isSortingEnabled = value;
                OnPropertyChanged(nameof(IsSortingEnabled));
            }
        }
        #endregion

        #region Commands
        public ICommand ClearSelectedFiltersCommand { get; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs in a fixed order: the entries and an empty selection first, then the sort option,
        /// then an empty query. Listeners therefore get FiltersChanged, then SortingChanged if
        /// sorting is enabled, then QueryChanged.
        /// </summary>
        private void ConfigureFiltersAndSorting()
        {
            InitializeFilters();
            InitializeSortOptions();
            FilterQuery = string.Empty;
        }

        private void InitializeSortOptions()
        {
            if (!IsSortingEnabled)
            {
                return;
            }
            
            SortOptions = new ObservableCollection<string> { StringResources.Sorting_ByNameAsc, StringResources.Sorting_ByNameDes, StringResources.Sorting_ByPopularity, StringResources.Sorting_ByUpdateDate};
            // The first of the four options becomes the default each time setup runs, including on
            // clear.
            SelectedSortOption = SortOptions.First();
        }

        private void InitializeFilters()
        {
            InitializeCategories();
            InitializePricing();
            FiltersSelection = new ObservableCollection<EnhancedComboBox.MultiSelectModel>();
        }

        private void InitializeCategories()
        {
            if (!IsCategoryFilteringEnabled)
            {
                return;
            }
            
            // A missing service or a null category list gives no categories. The entries kept here
            // are the results of Clone, and each one gets the selection handler.
            var categories = _pluginService?.Categories ?? new List<CategoryDetails>();
            Categories = categories.Select(cat => cat.Clone()).ToList();
            Categories.ForEach(category =>
            {
                category.IsSelectedChanged += OnIsSelectedChanged;
            });
        }

        private void InitializePricing()
        {
            if (!IsPricingFilteringEnabled)
            {
                return;
            }
            
            // Builds two pricing entries, one constructed with true and one with false, and wires
            // each to the same selection handler.
            Pricing = new List<PricingFilter>
            {
                new PricingFilter(true),
                new PricingFilter(false),
            };

            Pricing.ForEach(price =>
            {
                price.IsSelectedChanged += OnIsSelectedChanged;
            });
        }

        /// <summary>
        /// Keeps FiltersSelection in step with each entry's IsSelected. An event from a disabled
        /// kind or an unknown sender changes nothing and raises no event. Removing an entry that is
        /// not in the list leaves the list unchanged, yet FiltersChanged is still raised.
        /// </summary>
        private void OnIsSelectedChanged(object sender, EventArgs e)
        {
            if (sender is CategoryDetails category && IsCategoryFilteringEnabled)
            {
                if(category.IsSelected)
                {
                    FiltersSelection.Add(category);
                }
                else
                {
                    FiltersSelection.Remove(category);
                }
            }
            else if (sender is PricingFilter price && IsPricingFilteringEnabled)
            {
                if (price.IsSelected)
                {
                    FiltersSelection.Add(price);
                }
                else
                {
                    FiltersSelection.Remove(price);
                }
            }
            else
            {
                return;
            }

            OnPropertyChanged(nameof(FiltersSelection));
            FiltersChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
