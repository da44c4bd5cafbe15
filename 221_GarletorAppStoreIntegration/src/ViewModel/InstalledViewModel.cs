/*
 * Backs a view of installed plugins. The constructor copies the supplied plugins into an installed
 * list, an updatable subset and a changed subset, runs each plugin's menu-command and
 * installed-tag initialisers, and subscribes to a filter view model. Whenever that model's query
 * or selection changes, ApplyChangedFilters stores the latest query and Filter rebuilds
 * FilteredPlugins from InstalledPlugins by words, categories and pricing. Two commands either run
 * every updatable plugin's update command or open a modal details window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using EnhancedComboBox;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.View;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
	public class InstalledViewModel : ViewModelBase
	{
		public InstalledViewModel(IAppStoreIntegration appStoreIntegration, IEnumerable<Plugin> installedPlugins)
		{
			var pluginService = appStoreIntegration.PluginService;
			InstallAllUpdatesCommands = new RelayCommand(InstallAllUpdates);
			OpenPluginDetailsWindowCommand = new RelayCommand<Plugin>(OpenPluginDetailsWindow);
			var installed = new ObservableCollection<Plugin>();
			// installedPlugins is enumerated here and again for each subset below. The updatable
			// and changed lists are snapshots taken once and are not rebuilt by filtering.
			foreach (var source in installedPlugins)
			{
				installed.Add(source);
			}
			InstalledPlugins = installed;
			// FilteredPlugins shares the InstalledPlugins instance until the first filter change
			// replaces it with a new collection.
			FilteredPlugins = InstalledPlugins;
			var updatable = new ObservableCollection<Plugin>();
			foreach (var source in installedPlugins.Where(x => x.CanBeUpdated))
			{
				updatable.Add(source);
			}
			UpdatablePlugins = updatable;
			var changedPlugins = new ObservableCollection<Plugin>();
			foreach (var source in installedPlugins.Where(x => x.HasBeenChanged))
			{
				changedPlugins.Add(source);
			}
			ChangedPlugins = changedPlugins;
			foreach (var plugin in InstalledPlugins)
			{
				plugin.InitializeMenuItemsCommands();
				plugin.InitializeInstalledTags();
			}

			FilterViewModel = new FilterViewModel(pluginService, true, true, false);
			FilterViewModel.QueryChanged += ApplyChangedFilters;
			// Both events share one handler, which tells them apart only by the sender's type.
			FilterViewModel.FiltersChanged += ApplyChangedFilters;
		}

		private FilterViewModel _filterViewModel;

		public FilterViewModel FilterViewModel
		{
			get => _filterViewModel;
			private set
			{
				_filterViewModel = value;
				OnPropertyChanged(nameof(FilterViewModel));
			}
		}

		private ObservableCollection<Plugin> _installedPlugins;

		public ObservableCollection<Plugin> InstalledPlugins
		{
			get => _installedPlugins;
			private set
			{
				_installedPlugins = value;
				OnPropertyChanged(nameof(InstalledPlugins));
			}
		}

		private ObservableCollection<Plugin> _filteredPlugins;

		public ObservableCollection<Plugin> FilteredPlugins
		{
			get => _filteredPlugins;
			private set
			{
				_filteredPlugins = value;
				OnPropertyChanged(nameof(FilteredPlugins));
			}
		}

		private ObservableCollection<Plugin> _updatablePlugins;

		public ObservableCollection<Plugin> UpdatablePlugins
		{
			get => _updatablePlugins;
			private set
			{
				_updatablePlugins = value;
				OnPropertyChanged(nameof(UpdatablePlugins));
			}
		}

		private ObservableCollection<Plugin> _changedPlugins;

		public ObservableCollection<Plugin> ChangedPlugins
		{
			get => _changedPlugins;
			private set
			{
				_changedPlugins = value;
				OnPropertyChanged(nameof(ChangedPlugins));
			}
		}

		public ICommand InstallAllUpdatesCommands { get; }
		public ICommand OpenPluginDetailsWindowCommand { get; }

		/// <summary>
		/// Holds the last query text received, so a change to the filter selection alone reuses it.
		/// </summary>
		string _filterQuery = string.Empty;

		private void ApplyChangedFilters(object sender, EventArgs e)
		{
			// Only a string sender replaces the stored query. Any other sender reruns the filter
			// with the query already held.
			if (sender is string val)
			{
				_filterQuery = val;
			}

			Filter();
		}

		private void Filter()
		{
			// Repeated spaces yield empty pieces, which are dropped: "  pdf  tool" becomes ["pdf",
			// "tool"].
			var filterParts = _filterQuery.Split(' ').Where(x => !string.IsNullOrEmpty(x)).ToArray();
			var selectedCategories = FilterViewModel.FiltersSelection;

			// With no words and nothing selected, every installed plugin is shown and the
			// predicates are skipped.
			var filteredPlugins = (!filterParts.Any() && !selectedCategories.Any()) ?
				InstalledPlugins : FilterPlugins(InstalledPlugins, filterParts, selectedCategories);

			// The Where query is lazy and only runs in this loop. Assigning a new collection makes
			// the setter raise PropertyChanged.
			var result = new ObservableCollection<Plugin>();
			foreach (var source in filteredPlugins)
			{
				result.Add(source);
			}
			FilteredPlugins = result;
		}

		/// <summary>
		/// A plugin passes only if it matches every word, at least one selected category and at
		/// least one selected pricing. A kind with nothing selected does not restrict the result.
		/// </summary>
		private static IEnumerable<Plugin> FilterPlugins(IEnumerable<Plugin> plugins, IEnumerable<string> filterParts, IEnumerable<MultiSelectModel> selectedCategories)
		{
			return plugins.Where(plugin =>
			{
				var matchesFilterParts = MatchesFilterParts(plugin, filterParts);
				var matchesSelectedCategories = MatchesSelectedCategories(plugin, selectedCategories.OfType<CategoryDetails>());
				var matchesSelectedPricing = MatchesSelectedPricing(plugin, selectedCategories.OfType<PricingFilter>());

				return matchesFilterParts && matchesSelectedCategories && matchesSelectedPricing;
			});
		}

		private static bool MatchesFilterParts(Plugin plugin, IEnumerable<string> filterParts)
		{
			// Each word must appear, ignoring case, in the name, developer name, description or a
			// tag's display text. A null field gives a null comparison, which is false, so the
			// next field is tried.
			return filterParts == null || !filterParts.Any() || filterParts.All(filterPart =>
			{
				if (plugin.Name?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0)
					return true;

				if (plugin.Developer?.Name?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0)
					return true;

				if (plugin.Description?.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0)
					return true;

				return plugin.Tags.Any(tag => tag.DisplayText.IndexOf(filterPart, StringComparison.OrdinalIgnoreCase) >= 0);
			});
		}

		private static bool MatchesSelectedCategories(Plugin plugin, IEnumerable<CategoryDetails> selectedCategories)
		{
			// A null CategoriesIds makes the comparison null rather than true, so the plugin fails
			// once any category is selected.
			return MatchesSelectedCriteria(plugin, selectedCategories, (p, ids) => p.CategoriesIds?.Any(ids.Contains) == true);
		}

		private static bool MatchesSelectedPricing(Plugin plugin, IEnumerable<PricingFilter> selectedPricing)
		{
			// A plugin with no pricing maps to -1 and matches only if a selected pricing filter
			// has Id -1.
			return MatchesSelectedCriteria(plugin, selectedPricing, (p, ids) => ids.Contains(p.Pricing?.Id ?? -1));
		}

		private static bool MatchesSelectedCriteria(Plugin plugin, IEnumerable<MultiSelectModel> selectedCriteria, Func<Plugin, HashSet<int>, bool> matchFunction)
		{
			if (selectedCriteria == null || !selectedCriteria.Any())
				return true;

			// The id set is rebuilt for every plugin tested.
			var selectedIds = new HashSet<int>(selectedCriteria.Select(sc => sc.Id));
			return matchFunction(plugin, selectedIds);
		}

		private void InstallAllUpdates()
		{
			foreach (var plugin in UpdatablePlugins)
			{
				// Each plugin's own update command is executed, in the order of the snapshot taken
				// in the constructor.
				plugin.PluginCommandManager.UpdatePluginCommand.Execute(plugin);
			}
		}

		private void OpenPluginDetailsWindow(Plugin plugin)
		{
			// Artificial plugins open no window.
			if (plugin.IsArtificial)
				return;

			var pluginDetailsWindow = new PluginDetailsView
			{
				DataContext = new PluginDetailsViewModel(plugin)
			};
			// ShowDialog blocks until the details window is closed.
			pluginDetailsWindow.ShowDialog();
		}
	}
}
