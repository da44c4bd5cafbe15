/*
 * Contract for the filter panel's view model. It exposes observable collections of categories,
 * price types, query tags and plugin views for binding, a selected view with its change event, and
 * commands that toggle categories and pricing.
 */
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Garletor.AppStoreIntegration.ViewModel.Interface
{
    public interface IFilterControlViewModel
	{
		event PropertyChangedEventHandler PropertyChanged;

		event FilterControlViewModel.SelectedViewChangedEvent SelectedViewChangedRaised;

		string BadgeTooltip { get; set; }
		ObservableCollection<Category> CategoriesCollection { get; set; }
		/// <summary>
		/// Visibility states are exposed as strings, not as the WPF Visibility enum.
		/// </summary>
		string CategoryVisibility { get; set; }
		bool IsAppStoreViewSelected { get; set; }
		ObservableCollection<PluginsViewDetails> PluginViewsCollection { get; set; }
		string PricingVisibility { get; set; }
		ObservableCollection<FilterTag> PriceTypesCollection { get; set; }
		/// <summary>
		/// Tags is get-only. As a WPF CompositeCollection it can merge several collections into one
		/// bindable list.
		/// </summary>
		CompositeCollection Tags { get; }
		string Query { get; set; }
		ObservableCollection<FilterTag> QueryCollection { get; set; }
		
		ObservableCollection<FilterTag> ClearFiltersCollection { get; set; }
		int SelectedIndex { get; set; }
		PluginsViewDetails SelectedView { get; set; }
		ICommand ToggleCategoryCommand { get; }
		ICommand TogglePricingCommand { get; }
		int UpdatesAvailableNumber { get; set; }

		void ClearSelection();
		void RefreshPluginsList();
	}
}
