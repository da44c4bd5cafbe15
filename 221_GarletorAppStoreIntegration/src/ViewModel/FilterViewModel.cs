/*
 * Holds the search text, the category and pricing checklists, and the sort choice for the store
 * view, and reports changes through QueryChanged, FiltersChanged and SortingChanged. Categories
 * are taken from the plugin service through Clone. Each copy and each pricing entry reports
 * IsSelected changes to OnIsSelectedChanged, which keeps FiltersSelection in step.
 * ConfigureFiltersAndSorting both initializes and resets the state, so the clear command reuses
 * it. The enabled flags are fixed at construction and skip the matching setup steps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using EnhancedComboBox;
using Garletor.Desktop.Platform.MVVM;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
	public class FilterViewModel : ViewModelBase
	{
		private readonly IPluginService _pluginService;

		private ObservableCollection<MultiSelectModel> _filtersSelection;
		private ObservableCollection<string> _sortOptions;
		private List<CategoryDetails> _categories;
		private List<PricingFilter> _pricing;

		private bool _isCategoryFilteringEnabled;
		private bool _isPricingFilteringEnabled;
		private bool _isSortingEnabled;

		private string _selectedSortOption;
		private string _filterQuery;

		public FilterViewModel(
			IPluginService pluginService,
			bool isCategoryFilteringEnabled = true,
			bool isPricingFilteringEnabled = true,
			bool isSortingEnabled = true)
		{
			_pluginService = pluginService;
			// The flags must be set before ConfigureFiltersAndSorting runs, because each
			// initialize step checks them.
			IsCategoryFilteringEnabled = isCategoryFilteringEnabled;
			IsPricingFilteringEnabled = isPricingFilteringEnabled;
			IsSortingEnabled = isSortingEnabled;

			// Clearing rebuilds everything: new checklists, an empty selection, the first sort
			// option and an empty query.
			ClearSelectedFiltersCommand = new RelayCommand(ConfigureFiltersAndSorting);

			ConfigureFiltersAndSorting();
		}


		public ObservableCollection<MultiSelectModel> FiltersSelection
		{
			get => _filtersSelection;
			set
			{
				_filtersSelection = value;
				OnPropertyChanged(nameof(FiltersSelection));
				// Replacing the collection raises FiltersChanged here. Adding or removing items
				// goes through OnIsSelectedChanged instead, which raises the event itself.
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
				// The new query string is passed as the sender; SortingChanged passes the sort
				// option in the same way.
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

		public ICommand ClearSelectedFiltersCommand { get; }

		#region Events

		public event EventHandler QueryChanged;
		public event EventHandler FiltersChanged;
		public event EventHandler SortingChanged;

		#endregion

		
		#region Methods
		
		private void ConfigureFiltersAndSorting()
		{
			InitializeFilters();
			InitializeSortOptions();
			// The query is cleared last. Its QueryChanged makes AppStoreViewModel schedule a
			// filter run once the handlers are attached.
			FilterQuery = string.Empty;
		}

		private void InitializeSortOptions()
		{
			if (!IsSortingEnabled)
			{
				return;
			}

			SortOptions = new ObservableCollection<string>
			              {
				              StringResources.Sorting_ByNameAsc,
				              StringResources.Sorting_ByNameDes,
				              StringResources.Sorting_ByPopularity,
				              StringResources.Sorting_ByUpdateDate,
			              };

			// The first option, name ascending, becomes the default sort.
			SelectedSortOption = SortOptions.First();
		}

		private void InitializeFilters()
        {
			InitializeCategories();
			InitializePricing();
			// The new empty selection replaces the old one, and the category and pricing objects
			// have just been replaced too, so earlier selections are dropped with them.
			FiltersSelection = new ObservableCollection<MultiSelectModel>();
        }

		private void InitializeCategories()
		{
			if (!IsCategoryFilteringEnabled)
			{
				return;
			}
			// A missing service or a null category list gives an empty checklist.
			var categories = _pluginService?.Categories ?? new List<CategoryDetails>();

			Categories = categories
				.Select(cat => cat.Clone())
				.ToList();

			Categories.ForEach(category =>
                               category.IsSelectedChanged += OnIsSelectedChanged);
		}

		private void InitializePricing()
		{
			if (!IsPricingFilteringEnabled)
			{
				return;
			}
			// The checklist holds two entries, constructed with true and with false.
			Pricing = new List<PricingFilter>(2)
			          {
				          new PricingFilter(true),
				          new PricingFilter(false),
			          };

			Pricing.ForEach(price =>
                            price.IsSelectedChanged += OnIsSelectedChanged);
		}

		private void OnIsSelectedChanged(object sender, EventArgs e)
		{
			// The sender is matched by type. Events from a disabled group or from any other sender
			// return early without raising FiltersChanged.
			if (sender is CategoryDetails category && IsCategoryFilteringEnabled)
			{
				if (category.IsSelected)
				{
					FiltersSelection.Add(category);
				}
				else
				{
					FiltersSelection.Remove(category);
				}
			}
			else if (sender is PricingFilter pricingFilter && IsPricingFilteringEnabled)
			{
				if (pricingFilter.IsSelected)
				{
					FiltersSelection.Add(pricingFilter);
				}
				else
				{
					FiltersSelection.Remove(pricingFilter);
				}
			}
			else
			{
				return;
			}

			// Add and Remove bypass the FiltersSelection setter, so the change notice and
			// FiltersChanged are raised here by hand.
			OnPropertyChanged(nameof(FiltersSelection));
			FiltersChanged?.Invoke(this, EventArgs.Empty);
		}
		#endregion
	}
}
