/*
 * Shows the installed plugins, lets the user narrow them by a text query and by selected category
 * and pricing filters, and runs updates or opens a details dialog for a plugin. The constructor
 * copies the supplied plugins into InstalledPlugins, which is also the first FilteredPlugins. It
 * also copies the updatable subset into UpdatablePlugins and subscribes to the FilterViewModel
 * events. Every query or filter change runs Filter, which rebuilds FilteredPlugins from
 * InstalledPlugins. FilterPlugins keeps a plugin only if it passes the text, category and pricing
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.View;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using SharpCompress;
using Utility = SharpCompress.Utility;

namespace Garletor.AppStoreIntegration.ViewModel
{
	public class InstalledViewModel: ViewModelBase
	{
		private readonly IAppStoreIntegration _appStoreIntegration;
		private readonly IPluginService _pluginService;

		private FilterViewModel _filterViewModel;
		private ObservableCollection<Plugin> _installedPlugins;
		private ObservableCollection<Plugin> _filteredPlugins;
		private ObservableCollection<Plugin> _updatablePlugins;
		private string _filterQuery = string.Empty;

		public InstalledViewModel(IAppStoreIntegration appStoreIntegration, IEnumerable<Plugin> installedPlugins)
		{
			_appStoreIntegration = appStoreIntegration;
			_pluginService = _appStoreIntegration.PluginService;
			InstallAllUpdatesCommands = new RelayCommand(InstallAllUpdates);
			OpenPluginDetailsWindowCommand = new RelayCommand<Plugin>(OpenPluginDetailsWindow);

			// installedPlugins is enumerated twice here, once for the full list and once for the
			// CanBeUpdated subset.
			var initializedInstalledPlugins = new ObservableCollection<Plugin>();
			foreach (var installedPlugin in installedPlugins)
			{
				initializedInstalledPlugins.Add(installedPlugin);
			}

			InstalledPlugins = initializedInstalledPlugins;
			// At construction FilteredPlugins is the same collection instance as InstalledPlugins;
			// Filter later replaces it with a new collection.
			FilteredPlugins = InstalledPlugins;

			var initializedUpdatablePlugins = new ObservableCollection<Plugin>();
			foreach (var plugin in installedPlugins.Where(x => x.CanBeUpdated))
			{
				initializedUpdatablePlugins.Add(plugin);
			}

			// UpdatablePlugins is assigned only here, so InstallAllUpdates works on the plugins
			// that could be updated when this view model was created.
			UpdatablePlugins = initializedUpdatablePlugins;

			Utility.ForEach(InstalledPlugins, ip => ip.InitializeMenuItemsCommands());

			FilterViewModel = new FilterViewModel(_pluginService, true, true, false);
			// Both events go to the same handler; only a query change is expected to carry the
			// query string as sender.
			FilterViewModel.QueryChanged += ApplyChangedFilters;
			FilterViewModel.FiltersChanged += ApplyChangedFilters;
		}

		public FilterViewModel FilterViewModel
		{
			get => _filterViewModel;
			private set
			{
				_filterViewModel = value;
				OnPropertyChanged(nameof(FilterViewModel));
			}
		}

		public ObservableCollection<Plugin> InstalledPlugins
		{
			get => _installedPlugins;
			private set
			{
				_installedPlugins = value;
				OnPropertyChanged(nameof(InstalledPlugins));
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

		public ObservableCollection<Plugin> UpdatablePlugins
		{
			get => _updatablePlugins;
			private set
			{
				_updatablePlugins = value;
				OnPropertyChanged(nameof(UpdatablePlugins));
			}
		}

		public ICommand InstallAllUpdatesCommands { get; }

		public ICommand OpenPluginDetailsWindowCommand { get; }

		private void ApplyChangedFilters(object sender, EventArgs e)
		{
			// A sender that is not a string leaves the last query in place, so a filter change
			// re-applies the current text together with the new selection.
			if (sender is string query)
			{
				_filterQuery = query;
			}

			Filter();
		}

		private void Filter()
		{
			// Splitting on single spaces and dropping empty entries turns "pdf  tools" into
			// ["pdf", "tools"], and an all-space query into no parts.
			var filterParts = _filterQuery.Split(' ').Where(x => !string.IsNullOrEmpty(x)).ToArray();
			var selectedCategories = FilterViewModel.FiltersSelection;
			// When there is no text and no selection, the full list is copied without testing each
			// plugin.
			var filteredPluginsList = filterParts.Length == 0 && selectedCategories.Count == 0
				? InstalledPlugins
				: FilterPlugins(InstalledPlugins, filterParts, selectedCategories);
			var initializedPluginsList = new ObservableCollection<Plugin>();
			// FilterPlugins is lazy, so the predicates actually run in this loop; a new collection
			// is built each time.
			foreach (var plugin in filteredPluginsList)
			{
				initializedPluginsList.Add(plugin);
			}

			FilteredPlugins = initializedPluginsList;
		}

		private static IEnumerable<Plugin> FilterPlugins(IEnumerable<Plugin> plugins,
			IEnumerable<string> filterParts, IEnumerable<EnhancedComboBox.MultiSelectModel> selectedCategories)
		{
			return plugins.Where(plugin =>
			{
				bool matchesFilterParts = MatchesFilterParts(plugin, filterParts);
				// One mixed selection is split by element type, so selecting only categories
				// leaves pricing unrestricted and the reverse.
				bool matchesCategories = MatchesSelectedCategories(plugin, selectedCategories.OfType<CategoryDetails>());
				bool matchesPricing = MatchesSelectedPricing(plugin, selectedCategories.OfType<PricingFilter>());

				return matchesFilterParts && matchesCategories && matchesPricing;
			});
		}

		private static bool MatchesFilterParts(Plugin plugin, IEnumerable<string> filterParts)
		{
			// Every part must occur, ignoring case, in the name, developer name or description. A
			// null field yields null >= 0, which is false, so that field never matches.
			return filterParts == null || !filterParts.Any() ||
			       filterParts.All(filterPart =>
				       plugin.Name?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0 ||
				       plugin.Developer?.Name?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0 ||
				       plugin.Description?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0);
		}

		private static bool MatchesSelectedCategories(Plugin plugin, IEnumerable<CategoryDetails> selectedCategories)
		{
			// Example: selected ids {3, 7}; a plugin with CategoriesIds [7, 9] matches, and a
			// plugin with null CategoriesIds does not.
			return MatchesSelectedCriteria(plugin, selectedCategories,
				(p, ids) => p.CategoriesIds?.Any(ids.Contains) == true);
		}

		private static bool MatchesSelectedPricing(Plugin plugin, IEnumerable<PricingFilter> selectedPricing)
		{
			// A plugin without pricing is tested as id -1, so it passes only when no pricing is
			// selected or a selected pricing filter has id -1.
			return MatchesSelectedCriteria(plugin, selectedPricing, (p, ids) => ids.Contains(p.Pricing?.Id ?? -1));
		}

		private static bool MatchesSelectedCriteria(Plugin plugin, IEnumerable<EnhancedComboBox.MultiSelectModel> selectedCriteria, Func<Plugin, HashSet<int>, bool> matchFunction)
		{
			// An empty or null selection places no restriction on the plugin.
			if (selectedCriteria == null || !selectedCriteria.Any())
			{
				return true;
			}

			var selectedIds = new HashSet<int>(selectedCriteria.Select(sc => sc.Id));
			return matchFunction(plugin, selectedIds);
		}
		
		private void InstallAllUpdates()
		{
			Utility.ForEach(UpdatablePlugins,
				plugin => plugin.PluginCommandManager.UpdatePluginCommand.Execute(plugin));
		}

		private void OpenPluginDetailsWindow(Plugin plugin)
		{
			// Artificial plugins open no details window.
			if (plugin.IsArtificial)
				return;

			var detailsView = new PluginDetailsView();
			detailsView.DataContext = new PluginDetailsViewModel(plugin);
			// ShowDialog is modal, so this command returns only after the details window closes.
			detailsView.ShowDialog();
		}
	}
}
