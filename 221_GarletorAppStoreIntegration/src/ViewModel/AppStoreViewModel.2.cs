/*
 * Holds the plugin catalogue for an app-store view in two collections: PluginsList holds every
 * plugin in the current sort order, and FilteredPlugins holds the subset shown after search and
 * filters. A FilterViewModel owns the query, the selected filters and the sort option, and raises
 * events that are handled here. Query and filter changes start a one-second timer that rebuilds
 * FilteredPlugins from PluginsList, while sort changes reorder both lists at once. Each change
 * replaces a whole collection rather than editing it, so bindings learn of it through
 * PropertyChanged. Commands switch between compact and detailed listing and open a modal details
 * window for a plugin.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using EnhancedComboBox;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.View;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class AppStoreViewModel : ViewModelBase
    {
        /// <summary>
        /// The pending delayed filter run, replaced each time ApplyFilter is called.
        /// </summary>
        private Timer _filterTimer;
        private string _selectedListing;
        private ObservableCollection<Plugin> _pluginsList;
        private ObservableCollection<Plugin> _filteredPlugins;

        /// <summary>
        /// The events are hooked only after FilterViewModel's constructor has run, so the events it
        /// raises while setting its defaults reach no handler here. Both lists start ordered by
        /// Name, the same ordering Sort uses for the first sort option FilterViewModel selects.
        /// </summary>
        public AppStoreViewModel(IAppStoreIntegration appStoreIntegration, IEnumerable<Plugin> pluginsList)
        {
            SelectedListing = appStoreIntegration.SettingsService.LoadSettings().SelectedListing;
            
            FilterViewModel = new FilterViewModel(appStoreIntegration.PluginService);
            FilterViewModel.QueryChanged += ApplyChangedFilters;
            FilterViewModel.FiltersChanged += ApplyChangedFilters;
            FilterViewModel.SortingChanged += ApplySorting;

            var plugins = new ObservableCollection<Plugin>();
            foreach (var plugin in pluginsList.OrderBy(x => x.Name))
            {
                plugins.Add(plugin);
            }
            PluginsList = plugins;
            
            // A separate collection holding the same plugins, so that later replacing
            // FilteredPlugins never changes PluginsList.
            var filteredPlugins = new ObservableCollection<Plugin>();
            foreach (var plugin in PluginsList)
            {
                filteredPlugins.Add(plugin);
            }
            FilteredPlugins = filteredPlugins;

            OpenPluginDetailsWindowCommand = new RelayCommand<Plugin>(OpenPluginDetailsWindow);
            ChangeContentDisplayTypeCommand = new RelayCommand<string>(ChangeContentDisplayType);
        }

        #region Properties
        #region Filtering

        public FilterViewModel FilterViewModel { get; private set; }
        #endregion
        #region Data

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

        public string SelectedListing
        {
            get => _selectedListing;
            private set
            {
                _selectedListing = value;
                OnPropertyChanged(nameof(SelectedListing));
                // UseCompactListing is derived from SelectedListing, so its change is announced
                // here too.
                OnPropertyChanged(nameof(UseCompactListing));
            }
        }

        /// <summary>
        /// Compares with the compact listing resource text, ignoring case; any other value,
        /// including the detailed one, gives false.
        /// </summary>
        public bool UseCompactListing => SelectedListing.Equals(StringResources.ListingType_Compact, StringComparison.InvariantCultureIgnoreCase);
        #endregion
        #endregion

        #region Commands
        public ICommand OpenPluginDetailsWindowCommand { get; }
        public ICommand ChangeContentDisplayTypeCommand { get; }
        #endregion

        #region Command Methods
        private void ChangeContentDisplayType(string displayType)
        {
            // Only the compact or detailed resource texts are accepted, in any letter case. Null,
            // empty or other values throw before SelectedListing changes.
            if (string.IsNullOrEmpty(displayType) || !((displayType.Equals(StringResources.ListingType_Compact, StringComparison.InvariantCultureIgnoreCase) ||
                displayType.Equals(StringResources.ListingType_Detailed, StringComparison.InvariantCultureIgnoreCase))))
            {
                throw new ArgumentException("Invalid display type: " + displayType, nameof(displayType));
            }

            SelectedListing = displayType;
        }

        private void OpenPluginDetailsWindow(Plugin plugin)
        {
            // ShowDialog blocks until the details window closes.
            var detailsView = new PluginDetailsView
            {
                DataContext = new PluginDetailsViewModel(plugin)
            };
            detailsView.ShowDialog();
        }
        #endregion

        #region Sorting

        /// <summary>
        /// Both lists are sorted so that a later Filter, which reads PluginsList, keeps the chosen
        /// order. The visible list also changes order at once, without waiting for the filter
        /// timer.
        /// </summary>
        private void ApplySorting(object sender, EventArgs e)
        {
            PluginsList = Sort(PluginsList, FilterViewModel.SelectedSortOption);
            FilteredPlugins = Sort(FilteredPlugins, FilterViewModel.SelectedSortOption);
        }

        /// <summary>
        /// Builds a new collection in the requested order. sortBy must equal one of the four
        /// sorting resource texts exactly, or an ArgumentException is thrown. Popularity puts the
        /// highest DownloadCount first, update date puts the latest LatestUpdate first, and ties
        /// keep their previous relative order because LINQ ordering is stable.
        /// </summary>
        private ObservableCollection<Plugin> Sort(IEnumerable<Plugin> apps, string sortBy)
        {
            IOrderedEnumerable<Plugin> sortedPlugins;
            if (sortBy == StringResources.Sorting_ByNameAsc)
            {
                sortedPlugins = apps.OrderBy(app => app.Name);
            }
            else if (sortBy == StringResources.Sorting_ByNameDes)
            {
                sortedPlugins = apps.OrderByDescending(app => app.Name);
            }
            else if (sortBy == StringResources.Sorting_ByPopularity)
            {
                sortedPlugins = apps.OrderByDescending(app => app.DownloadCount);
            }
            else if (sortBy == StringResources.Sorting_ByUpdateDate)
            {
                sortedPlugins = apps.OrderByDescending(app => app.LatestUpdate);
            }
            else
            {
                throw new ArgumentException(StringResources.Exception_InvalidSortOption);
            }

            var sorted = new ObservableCollection<Plugin>();

            foreach (var plugin in sortedPlugins)
            {
                sorted.Add(plugin);
            }

            return sorted;
        }
        #endregion

        #region Filtering

        private void ApplyChangedFilters(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Disposing the pending timer stops a run that has not fired yet, and the new one-shot
        /// timer calls Filter once after 1000 ms. So typing several characters less than a second
        /// apart leads to a single filter pass, one second after the last change.
        /// </summary>
        public void ApplyFilter()
        {
            _filterTimer?.Dispose();
            _filterTimer = new Timer(_ => Filter(), null, 1000, Timeout.Infinite);
        }

        /// <summary>
        /// Rebuilds FilteredPlugins from the full, sorted PluginsList; with no search words and no
        /// selected filters it copies every plugin.
        /// </summary>
        private void Filter()
        {
            var query = FilterViewModel.FilterQuery;
            // Splitting on single spaces and dropping empty pieces turns "  pdf  export " into
            // ["pdf", "export"], so repeated spaces add no empty terms.
            var queryParts = query.Split(' ').Where(x => !string.IsNullOrEmpty(x)).ToArray();
            var selectedCategories = FilterViewModel.FiltersSelection;

            IEnumerable<Plugin> filteredPlugins;
            if (queryParts.Any() || selectedCategories.Any())
            {
                filteredPlugins = FilterPlugins(PluginsList, queryParts, selectedCategories);
            }
            else
            {
                filteredPlugins = PluginsList;
            }

            var filtered = new ObservableCollection<Plugin>();

            foreach (var plugin in filteredPlugins)
            {
                filtered.Add(plugin);
            }
            
            FilteredPlugins = filtered;
        }

        /// <summary>
        /// Keeps the plugins that match every search word and, for each filter kind, at least one
        /// selected entry of that kind. Categories and pricing entries are picked out of the mixed
        /// selection by their type.
        /// </summary>
        private static IEnumerable<Plugin> FilterPlugins(IEnumerable<Plugin> plugins, IEnumerable<string> filterParts, IEnumerable<MultiSelectModel> selectedCategories)
        {
            return plugins.Where(plugin =>
                MatchesFilterParts(plugin, filterParts) &&
                MatchesSelectedCategories(plugin, selectedCategories.OfType<CategoryDetails>()) &&
                MatchesSelectedPricing(plugin, selectedCategories.OfType<PricingFilter>()));
        }

        private static bool MatchesFilterParts(Plugin plugin, IEnumerable<string> filterParts)
        {
            if (filterParts == null || !filterParts.Any())
            {
                return true;
            }

            // Each word must appear, ignoring case, in the name, the developer's name or the
            // description, and a null field simply fails its test. For example, the query "pdf
            // export" matches a plugin named "PDF Tools" whose description contains "Export".
            return filterParts.All(filterPart =>
                plugin.Name?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0 ||
                plugin.Developer?.Name?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0 ||
                plugin.Description?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static bool MatchesSelectedCategories(Plugin plugin, IEnumerable<CategoryDetails> selectedCategories)
        {
            // A plugin passes when any of its category ids is among the selected ones: with
            // selected ids {3, 5}, CategoriesIds [5, 8] matches and [1, 2] does not.
            return MatchesSelectedCriteria(plugin, selectedCategories, (p, ids) => p.CategoriesIds.Any(ids.Contains));
        }

        private static bool MatchesSelectedPricing(Plugin plugin, IEnumerable<PricingFilter> selectedPricing)
        {
            // Passes when the plugin's pricing id is one of the selected pricing ids.
            return MatchesSelectedCriteria(plugin, selectedPricing, (p, ids) => ids.Contains(p.Pricing.Id));
        }

        /// <summary>
        /// An empty selection of this kind places no restriction, so every plugin passes this
        /// check. Otherwise the selected ids are gathered into a set, where duplicates collapse,
        /// and handed to matchFunction.
        /// </summary>
        private static bool MatchesSelectedCriteria(Plugin plugin, IEnumerable<MultiSelectModel> selectedCriteria, Func<Plugin, HashSet<int>, bool> matchFunction)
        {
            if (selectedCriteria == null || !selectedCriteria.Any())
            {
                return true;
            }

            var ids = new HashSet<int>();
            foreach (var id in selectedCriteria.Select(sc => sc.Id))
            {
                ids.Add(id);
            }

            return matchFunction(plugin, ids);
        }
        #endregion
    }
}
