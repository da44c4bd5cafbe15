/*
 * Contract for a view model that holds the store plugin list, the selection and the sort order. It
 * raises selection and download-started events, is disposable, and reports property changes
 * through IBaseModel.
 */
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.ViewModel.Interface
{
    public interface IAppstorePluginsControlViewModel: IBaseModel, IDisposable
	{
		event AppstorePluginsControlViewModel.SelectedAppstoreEventRaiser AppstorePluginSelectionRaised;

		event AppstorePluginsControlViewModel.DownloadPluginStarted DownloadStartedEvent;
		
		ObservableCollection<PluginDetails> PluginsList { get; set; }
		PluginDetails SelectedPlugin { get; set; }
		string SortOrder { get; set; }

		/// <summary>
		/// Returns a Task, so callers await it to observe completion or exceptions.
		/// </summary>
		Task DownloadLatestVersion(IPluginDetails selectedPlugin);
		void RefreshPluginsList(PluginFilter pluginFilter);
	}
}
