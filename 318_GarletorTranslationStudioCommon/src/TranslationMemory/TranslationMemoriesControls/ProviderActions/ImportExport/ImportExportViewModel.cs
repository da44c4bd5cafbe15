/*
 * Chooses which view model the import-export panel shows as the provider selection changes. It
 * builds the actions, the available view model and an empty view model, starts on the empty one,
 * and subscribes to SelectedProvidersEvent through the event aggregator. For an event from its own
 * project configuration, a single selected provider whose URI allows import and export is handed
 * to the available view model and shown. Any other selection shows the empty view model. Dispose
 * ends the event subscription.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions.ImportExport
{
	public class ImportExportViewModel : ViewModelBase, IDisposable
	{
		private readonly ImportExportActions _importExportActions;
		private readonly IDisposable _evtListenerInsertUpdate;
		private readonly IProjectConfiguration _projectConfiguration;

		public ImportExportViewModel(
			IProjectProvidersObject projectProvidersObject,
			Desktop.Platform.IStudioWindow studioWindow)
		{
			_importExportActions = new ImportExportActions(projectProvidersObject, new ProviderHelper(projectProvidersObject), new ProviderActions(studioWindow));
			ImportExportAvailableViewModel = new ImportExportAvailableViewModel(_importExportActions);
			EmptyViewModel = new ActionNotAvailableViewModel();

			CurrentImportExportViewModel = EmptyViewModel;

			// subscribe to event
			_evtListenerInsertUpdate = projectProvidersObject.EventAggregator.GetEvent<SelectedProvidersEvent>().Subscribe(OnSelectedProviderChanged);
			// Events are compared by reference against this configuration, so selections in other
			// project configurations are ignored.
			_projectConfiguration = projectProvidersObject.ProjectConfiguration;
		}

		public ViewModelBase CurrentImportExportViewModel
		{
			get => Get(() => CurrentImportExportViewModel);
			set => Set(() => CurrentImportExportViewModel, value);
		}

		public ImportExportAvailableViewModel ImportExportAvailableViewModel { get; set; }
		public ActionNotAvailableViewModel EmptyViewModel { get; set; }

		public bool IsLabelVisibleAndGridDisabled
		{
			get => Get(() => IsLabelVisibleAndGridDisabled);
			set
			{
				// Copied to the available view model before being stored here, keeping both flags
				// in step even while the empty view is current.
				ImportExportAvailableViewModel.IsLabelVisibleAndGridDisabled = value;
				Set(() => IsLabelVisibleAndGridDisabled, value);
			}
		}

		private void OnSelectedProviderChanged(SelectedProvidersEvent evt)
		{
			if (evt == null || evt.ProjectConfiguration != _projectConfiguration)
			{
				return;
			}

			// Covers a null selection list, no selection and several. For example, two selected
			// providers show the empty view.
			if (!(evt.CurrentSelections?.Count == 1))
			{
				CurrentImportExportViewModel = EmptyViewModel;
				return;
			}

			var selected = evt.CurrentSelections?.FirstOrDefault();
			if (selected == null)
			{
				CurrentImportExportViewModel = EmptyViewModel;
				return;
			}

			if (AllowsImportExport(selected))
			{
				// The selection is handed over before switching, so the commands act on this
				// provider as soon as the view appears.
				ImportExportAvailableViewModel.SelectionChanged(selected);
				CurrentImportExportViewModel = ImportExportAvailableViewModel;
			}
			else
			{
				CurrentImportExportViewModel = EmptyViewModel;
			}
		}

		private bool AllowsImportExport(ProviderModel selected)
		{
			return _importExportActions.AllowsImportExport(selected.Uri);
		}

		public void Dispose()
		{
			// Unsubscribes from the selection event.
			_evtListenerInsertUpdate.Dispose();
		}
	}
}
