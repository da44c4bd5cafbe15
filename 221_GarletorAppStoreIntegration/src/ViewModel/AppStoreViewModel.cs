/*
 * Holds the plugin catalogue for the store view and derives three stages from it: the full list, a
 * filtered copy built from the query text and the category and pricing selections held by
 * FilterViewModel, and the current page cut from that filtered copy. FilterViewModel events drive
 * the first two stages. Query and filter changes restart a one-second timer whose callback
 * rebuilds the filtered list. Sort changes reorder the full and filtered lists at once. Assigning
 * CurrentPage calls UpdatePagedPlugins, so page commands, page-size changes and filter runs only
 * need to set it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using EnhancedComboBox;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.View;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using static System.String;

namespace Garletor.AppStoreIntegration.ViewModel
{
	public class AppStoreViewModel: ViewModelBase
	{
		/// <summary>
		/// Pages are numbered from 1; the Can* properties and the skip calculation in
		/// UpdatePagedPlugins depend on that.
		/// </summary>
		private int _currentPage = 1;
		private readonly ISettingsService _settingsService;
		/// <summary>
		/// Debounce timer for filtering, replaced on every query or filter change, so only the last
		/// change made within one second reaches Filter.
		/// </summary>
		private Timer _filterTimer;
		private string _selectedListing;

		private ObservableCollection<Plugin> _pluginsList;
		private ObservableCollection<Plugin> _filteredPlugins;
		private ObservableCollection<Plugin> _pagedPlugins;
		private ObservableCollection<int> _pluginsPerPageOptions;
		private string _pluginDisplayRange;
		private string _pageDisplayRange;

		/// <summary>
		/// Stays zero until InitializePagination picks an option, and stays zero for an empty
		/// catalogue, which makes UpdatePagedPlugins return without doing anything.
		/// </summary>
		private int _itemsPerPage;

		public AppStoreViewModel(IAppStoreIntegration appStoreIntegration, IEnumerable<Plugin> pluginsList)
		{
			_settingsService = appStoreIntegration.SettingsService;
			// The saved listing type is applied first; the setter also raises UseCompactListing
			// for the view.
			SelectedListing = appStoreIntegration.SettingsService.LoadSettings().SelectedListing;

			FilterViewModel = new FilterViewModel(appStoreIntegration.PluginService);
			FilterViewModel.QueryChanged += ApplyChangedFilters;
			FilterViewModel.FiltersChanged += ApplyChangedFilters;
			FilterViewModel.SortingChanged += ApplySorting;

            // FilterViewModel raises its initial sort and query events inside its own constructor,
            // before these handlers are attached. The list is therefore ordered by name here to
            // match the first sort option it selects.
            var plugins = new ObservableCollection<Plugin>();
            foreach (var plugin in pluginsList.OrderBy(x => x.Name))
            {
                plugins.Add(plugin);
            }
            PluginsList = plugins;

			// The filtered list starts as a full copy, so the first page shows every plugin before
			// any filter has run.
			var filtered = new ObservableCollection<Plugin>();
			foreach (var plugin in PluginsList)
			{
				filtered.Add(plugin);
			}
			FilteredPlugins = filtered;

			OpenPluginDetailsWindowCommand = new RelayCommand<Plugin>(OpenPluginDetailsWindow);

			ChangeContentDisplayTypeCommand = new RelayCommand<string>(ChangeContentDisplayType);

			GoToFirstPageCommand  = new RelayCommand(GoToFirstPage, () => CanGoToFirstPage);
			GoToPreviousPageCommand = new RelayCommand(GoToPreviousPage, () => CanGoToPreviousPage);
			GoToNextPageCommand = new RelayCommand(GoToNextPage, () => CanGoToNextPage);
			GoToLastPageCommand = new RelayCommand(GoToLastPage, () => CanGoToLastPage);

			// Runs last because it reads PluginsList and FilteredPlugins; setting PluginsPerPage
			// there computes TotalPages and fills the first page.
			InitializePagination();
		}

		public FilterViewModel FilterViewModel { get; private set; }

		public ObservableCollection<Plugin> PluginsList
		{
			get => _pluginsList;
			private set
			{
				_pluginsList = value;
				OnPropertyChanged(nameof(PluginsList));
			}
		}

		public ObservableCollection<Plugin> FilteredPlugins
		{
			get => _filteredPlugins;
			private set
			{
				_filteredPlugins = value;
				OnPropertyChanged(nameof(FilteredPlugins));
			}
		}

		public ObservableCollection<Plugin> PagedPlugins
		{
			get => _pagedPlugins;
			private set
			{
				_pagedPlugins = value;
				OnPropertyChanged(nameof(PagedPlugins));
			}
		}

		public string SelectedListing
		{
			get => _selectedListing;
			private set
			{
				_selectedListing = value;
				OnPropertyChanged(nameof(SelectedListing));
				OnPropertyChanged(nameof(UseCompactListing));
			}
		}

		public ObservableCollection<int> PluginsPerPageOptions
		{
			get => _pluginsPerPageOptions;
			set
			{
				_pluginsPerPageOptions = value;
				OnPropertyChanged(nameof(PluginsPerPageOptions));
			}
		}

		public string PluginDisplayRange
		{
			get => _pluginDisplayRange;
			private set
			{
				_pluginDisplayRange = value;
				OnPropertyChanged(nameof(PluginDisplayRange));
			}
		}

		public string PageDisplayRange
		{
			get => _pageDisplayRange;
			private set
			{
				_pageDisplayRange = value;
				OnPropertyChanged(nameof(PageDisplayRange));
			}
		}

		public int PluginsPerPage
		{
			get => _itemsPerPage;
			set
			{
				_itemsPerPage = value;
				// Keeps the page inside the new range. For example, with 40 filtered plugins on
				// page 3 at 16 per page, switching to 32 gives 2 pages, so the page becomes 2.
				// Assigning CurrentPage also rebuilds the page contents.
				CurrentPage = Math.Min(CurrentPage, TotalPages);
				OnPropertyChanged(nameof(PluginsPerPage));
			}
		}

		public int CurrentPage
		{
			get => _currentPage;
			private set
			{
				// No clamping happens here; callers pass a page between 1 and TotalPages.
				_currentPage = value;
				OnPropertyChanged(nameof(CurrentPage));
				UpdatePagedPlugins();
			}
		}

		public int TotalPages
		{
			get
			{
				var itemsCount = (double)FilteredPlugins.Count;
				// Ceiling division with a floor of 1, so an empty result still reads page 1 of 1.
				// For example, 50 plugins at 16 per page gives ceil(3.125) = 4 pages.
				var pageCount = (int)Math.Ceiling(itemsCount / PluginsPerPage);
				return Math.Max(1, pageCount);
			}
		}

		public bool UseCompactListing => SelectedListing.Equals(
            StringResources.ListingType_Compact,
            StringComparison.InvariantCultureIgnoreCase);

		public bool CanGoToFirstPage => CurrentPage > 1;

		public bool CanGoToPreviousPage => CurrentPage > 1;

		public bool CanGoToNextPage => CurrentPage < TotalPages;

		public bool CanGoToLastPage => CurrentPage < TotalPages;

		public ICommand OpenPluginDetailsWindowCommand { get; }

		public ICommand ChangeContentDisplayTypeCommand { get; }

		public ICommand GoToFirstPageCommand { get; }

		public ICommand GoToPreviousPageCommand { get; }

		public ICommand GoToNextPageCommand { get; }

		public ICommand GoToLastPageCommand { get; }

		/// <summary>
		/// Offers 16, 24 and 32 when they are below the catalogue size, plus the size itself as a
		/// show-all entry, then applies the saved size. For example, 20 plugins gives the options
		/// 16 and 20.
		/// </summary>
		private void InitializePagination()
		{
			PluginsPerPageOptions = new ObservableCollection<int>();
			var totalPluginsCount = PluginsList.Count;
			// With an empty catalogue the options stay empty and PluginsPerPage keeps its zero.
			if (totalPluginsCount == 0)
			{
				return;
			}

			var settings = _settingsService.LoadSettings();

			// Always include options below current plugin count
			foreach (var option in new[]{ 16, 24, 32 })
			{
				if (option < totalPluginsCount)
				{
                    PluginsPerPageOptions.Add(option);
				}
			}

			// Always include the total plugins count as an option
			if (!PluginsPerPageOptions.Any() || PluginsPerPageOptions.Last() != totalPluginsCount)
			{
				PluginsPerPageOptions.Add(totalPluginsCount);
			}

			var selectedOption = settings.PluginsPerPage;
			// A saved Int32.MaxValue means show all and maps to the catalogue size, which is
			// always the last option.
			if (selectedOption == Int32.MaxValue) // show all option
			{
				// show all option gets auto-converted to the total plugins count
				PluginsPerPage = PluginsPerPageOptions.Last();
			}
			else if (PluginsPerPageOptions.Contains(selectedOption))
			{
				PluginsPerPage = selectedOption;
			}
			else
			{
				// A saved size not offered for this catalogue, such as 24 with 20 plugins, falls
				// back to the smallest option.
				PluginsPerPage = PluginsPerPageOptions.First();
			}
		}

		private void GoToFirstPage()
		{
			// Each navigation method repeats its command's CanExecute condition before moving.
			if (CanGoToFirstPage)
			{
				GoToPage(1);
			}
		}

		private void GoToPreviousPage()
		{
			if (CanGoToPreviousPage)
			{
				GoToPage(CurrentPage - 1);
			}
		}

		private void GoToNextPage()
		{
			if (CanGoToNextPage)
			{
				GoToPage(CurrentPage + 1);
			}
		}

		private void GoToLastPage()
		{
			if (CanGoToLastPage)
			{
				GoToPage(TotalPages);
			}
		}

		private void GoToPage(int requestedPage)
		{
			CurrentPage = requestedPage;
		}

		private void ChangeContentDisplayType(string displayType)
		{
			// Because && binds tighter than ||, this throws when the value is null or empty, or
			// when it matches neither listing type, compared case-insensitively.
			if (IsNullOrEmpty(displayType) ||
			    !displayType.Equals(StringResources.ListingType_Compact, StringComparison.InvariantCultureIgnoreCase) &&
			    !displayType.Equals(StringResources.ListingType_Detailed, StringComparison.InvariantCultureIgnoreCase))
			{
				throw new ArgumentException($"Invalid display type: {displayType}", nameof(displayType));
			}

			SelectedListing = displayType;
		}

		private void OpenPluginDetailsWindow(Plugin plugin)
		{
			var dialog = new PluginDetailsView
			             {
				             DataContext = new PluginDetailsViewModel(plugin),
			             };
			dialog.ShowDialog();
		}

		#region Sort

		private void ApplySorting(object sender, EventArgs e)
		{
			// PluginsList is re-sorted as well because Filter builds every new filtered list from
			// it, so later filter runs keep the chosen order. The current page number is kept.
			PluginsList = Sort(PluginsList, FilterViewModel.SelectedSortOption);
			FilteredPlugins = Sort(FilteredPlugins, FilterViewModel.SelectedSortOption);
			UpdatePagedPlugins();
		}

		/// <summary>
		/// Helper function for sorting plugins
		/// </summary>
		/// <param name="apps">named so it does not conflict with plugin </param>
		/// <param name="sortBy">sort criteria</param>
		private ObservableCollection<Plugin> Sort(IEnumerable<Plugin> apps, string sortBy)
		{
			IOrderedEnumerable<Plugin> sortedApps;

			// Sort options are matched against the resource strings, and any other value throws.
			// Popularity and update date sort from the highest value first.
			if (sortBy == StringResources.Sorting_ByNameAsc)
			{
				sortedApps = apps.OrderBy(app => app.Name);
			}
			else if (sortBy == StringResources.Sorting_ByNameDes)
			{
				sortedApps = apps.OrderByDescending(app => app.Name);
			}
			else if (sortBy == StringResources.Sorting_ByPopularity)
			{
				sortedApps = apps.OrderByDescending(app => app.DownloadCount);
			}
			else if (sortBy == StringResources.Sorting_ByUpdateDate)
			{
				sortedApps = apps.OrderByDescending(app => app.LatestUpdate);
			}
			else
			{
				throw new ArgumentException(StringResources.Exception_InvalidSortOption);
			}
			var sortedResult = new ObservableCollection<Plugin>();
			foreach(var app in sortedApps)
			{
                sortedResult.Add(app);
            }

			return sortedResult;
		}
		#endregion

		#region Filters

		private void ApplyChangedFilters(object sender, EventArgs e)
		{
			ApplyFilter();
		}

		public void ApplyFilter()
		{
			// Disposing the pending timer cancels its run, so each keystroke within a second
			// restarts the wait and Filter runs once.
			_filterTimer?.Dispose();
			_filterTimer = new Timer(_ => Filter(), null, 1000, Timeout.Infinite); // delay continuous typing
		}

		private void Filter()
		{
			var filter = FilterViewModel.FilterQuery;

			// The query is split on spaces with empty parts dropped, so "  foo  bar" gives the
			// terms foo and bar.
			var filterParts = filter.Split(' ').Where(x => !string.IsNullOrEmpty(x)).ToArray();
			var filtersOptions = FilterViewModel.FiltersSelection;

			IEnumerable<Plugin> filteredPlugins;
			// With no terms and no selections, the full list is used unchanged.
			if(!filterParts.Any() && !filtersOptions.Any())
			{
				filteredPlugins = PluginsList;
			}
			else
			{
				filteredPlugins = FilterPlugins(
					PluginsList,
					filterParts,
					filtersOptions);
			}
			var filteredResult = new ObservableCollection<Plugin>();
			foreach (var plugin in filteredPlugins)
			{
				filteredResult.Add(plugin);
			}
			FilteredPlugins = filteredResult;

			// For example, on page 4 a filter leaving 20 results at 16 per page gives 2 pages, so
			// the view moves to page 2.
			CurrentPage = Math.Min(CurrentPage, TotalPages); // go to previous page if current page would be empty
			UpdatePagedPlugins();
		}
		
		
		private void UpdatePagedPlugins()
		{
			if (PluginsPerPage <= 0)
			{
				return;
			}

			// Page 3 at 16 per page skips 32. With 40 results it shows items 33 to 40, and the
			// range label reads 33, 40, 40.
			var skip = (CurrentPage - 1) * PluginsPerPage;

			var pagedList = new ObservableCollection<Plugin>();
			foreach (var plugin in FilteredPlugins.Skip(skip).
				Take(PluginsPerPage))
			{
				pagedList.Add(plugin);
			}

			PagedPlugins = pagedList;

			var totalResults = FilteredPlugins.Count;
			var firstResultIndex = skip + 1;
			var lastResultIndex = Math.Min(skip + PluginsPerPage, totalResults);

			// An empty result uses the no-plugins label instead of a range, which would otherwise
			// read 1 to 0.
			PluginDisplayRange = totalResults == 0
				? StringResources.AppStore_Labels_NoPluginsFound
				: string.Format(StringResources.AppStore_Labels_PluginsCount, firstResultIndex, lastResultIndex, totalResults);

			PageDisplayRange = string.Format(StringResources.AppStore_Labels_PageCount, CurrentPage, TotalPages);

			// These properties are computed with no setters, so their change notices are raised
			// here after every page rebuild.
			OnPropertyChanged(nameof(TotalPages));
			OnPropertyChanged(nameof(CanGoToFirstPage));
			OnPropertyChanged(nameof(CanGoToPreviousPage));
			OnPropertyChanged(nameof(CanGoToNextPage));
			OnPropertyChanged(nameof(CanGoToLastPage));
		}

		private static IEnumerable<Plugin> FilterPlugins(
			IEnumerable<Plugin> plugins,
			IEnumerable<string> filterParts,
			IEnumerable<MultiSelectModel> selectedCategories)
		{
			// A plugin must pass the text test, the category test and the pricing test. The mixed
			// selection list is split by type with OfType.
			return plugins.Where(plugin =>
				MatchesFilterParts(plugin, filterParts) &&
				MatchesSelectedCategories(plugin, selectedCategories.OfType<CategoryDetails>()) &&
				MatchesSelectedPricing(plugin, selectedCategories.OfType<PricingFilter>())
			);
		}

		private static bool MatchesFilterParts(Plugin plugin, IEnumerable<string> filterParts)
		{
			// Every term must appear case-insensitively in the name, the developer name or the
			// description. A null field yields a null index, and the lifted comparison null >= 0
			// is false.
			return filterParts == null || !filterParts.Any() || filterParts.All(filterPart =>
				plugin.Name?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0 ||
				plugin.Developer?.Name?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0 ||
				plugin.Description?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0
			);
		}

		private static bool MatchesSelectedCategories(
			Plugin plugin,
			IEnumerable<CategoryDetails> selectedCategories)
		{
			return MatchesSelectedCriteria(
				plugin,
				selectedCategories,
				(p, ids) => p.CategoriesIds.Any(ids.Contains)
			);
		}
		private static bool MatchesSelectedPricing(
			Plugin plugin,
			IEnumerable<PricingFilter> selectedPricing)
		{
			return MatchesSelectedCriteria(
				plugin,
				selectedPricing,
				(p, ids) => ids.Contains(p.Pricing.Id)
			);
		}

		private static bool MatchesSelectedCriteria(
			Plugin plugin,
			IEnumerable<MultiSelectModel> selectedCriteria,
			Func<Plugin, HashSet<int>, bool> matchFunction)
		{
			if (selectedCriteria == null || !selectedCriteria.Any())
			{
				// An empty group passes every plugin, so selecting only pricing does not exclude
				// anything by category.
				return true; // no selected categories means no filter, return all plugins
			}

			var selectedIds = new HashSet<int>();
			foreach (var item in selectedCriteria.Select(sc => sc.Id))
			{
				selectedIds.Add(item);
			}

			return matchFunction(plugin, selectedIds);
		}
		#endregion
	}
}
