/*
 * Keeps the selected provider and exposes import and export commands that run ImportExportActions
 * on its URI. Both commands report themselves as always executable, so a missing selection is
 * handled inside them as a no-op.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions.ImportExport
{
	public class ImportExportAvailableViewModel : ViewModelBase
	{
		private readonly ImportExportActions _importExportActions;

		public ImportExportAvailableViewModel(ImportExportActions importExportActions)
		{
			_importExportActions = importExportActions;

			ImportCommand = new RelayCommand(ExecuteImportCommand, () => true);
			ExportTmCommand = new RelayCommand(ExecuteExportTmCommand, () => true);
		}

		public ICommand ImportCommand { get; }

		public ICommand ExportTmCommand { get; }

		/// <summary>
		/// Set through SelectionChanged by ImportExportViewModel before this view model becomes the
		/// current one.
		/// </summary>
		internal ProviderModel Selected { get; set; }

		/// <summary>
		/// Written by ImportExportViewModel whenever its own flag of the same name is set.
		/// </summary>
		public bool IsLabelVisibleAndGridDisabled
		{
			get => Get(() => IsLabelVisibleAndGridDisabled);
			set => Set(() => IsLabelVisibleAndGridDisabled, value);
		}

		internal void SelectionChanged(ProviderModel selected)
		{
			Selected = selected;
		}

		private void ExecuteImportCommand()
		{
			if (Selected == null)
			{
				return;
			}

			_importExportActions.Import(Selected.Uri);
		}

		private void ExecuteExportTmCommand()
		{
			if (Selected == null)
			{
				return;
			}

			_importExportActions.Export(Selected.Uri);
		}
	}
}
