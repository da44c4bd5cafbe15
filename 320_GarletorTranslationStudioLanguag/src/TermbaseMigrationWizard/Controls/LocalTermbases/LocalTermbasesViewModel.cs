/*
 * Keeps the list of local termbases picked for migration. ChooseTermbases asks the picker for
 * files, remembers the first file's location as the next starting folder, and passes the paths to
 * AddFiles. AddFiles asks the source provider for the termbases and for the reasons any files were
 * left out. RemoveSelection takes termbases out of both the list and the provider, so the two stay
 * in step. The list must not be empty to pass validation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.LocalTermbases
{
	/// <summary>
	/// View model of the local page: the termbase files chosen for migration, and one-off messages for files left out.
	/// </summary>
	internal class LocalTermbasesViewModel : ValidationViewModelBase
	{
		private readonly ILocalTermbaseSourceProvider _sourceProvider;
		private readonly IMultiplePathSelector _filesSelector;
		private readonly ILocationSettingsRetriever _locationSource;

		public LocalTermbasesViewModel(ILocalTermbaseSourceProvider sourceProvider, IMultiplePathSelector filesSelector, ILocationSettingsRetriever locationSource)
		{
			_sourceProvider = sourceProvider;
			_filesSelector = filesSelector;
			_locationSource = locationSource;
			// Starts empty, so the page fails validation until at least one termbase is added.
			AvailableTermbases = new ObservableCollection<ILocalTermbaseSource>();
			ChooseTermbasesCommand = new DelegateCommand(ChooseTermbases);
			RemoveTermbaseSelectionCommand = new RelayCommand<IList>(RemoveSelection);
		}

		public DelegateCommand ChooseTermbasesCommand { get; }

		public RelayCommand<IList> RemoveTermbaseSelectionCommand { get; }

		[CustomValidation(typeof(LocalTermbasesViewModel), nameof(ValidateAvailableTermbases))]
		public ObservableCollection<ILocalTermbaseSource> AvailableTermbases
		{
			get => Get(() => AvailableTermbases);
			private set => Set(() => AvailableTermbases, value);
		}

		public bool ShowMessageForOtherFiles
		{
			get => Get(() => ShowMessageForOtherFiles);
			set => Set(() => ShowMessageForOtherFiles, value);
		}

		public bool ShowMessageForDuplicates
		{
			get => Get(() => ShowMessageForDuplicates);
			set => Set(() => ShowMessageForDuplicates, value);
		}

		public bool ShowMessageForLargeFiles
		{
			get => Get(() => ShowMessageForLargeFiles);
			set => Set(() => ShowMessageForLargeFiles, value);
		}

		/// <summary>
		/// Adds the termbases the files hold; the messages tell which files were left out and why.
		/// </summary>
		public bool AddFiles(List<string> paths)
		{
			var result = _sourceProvider.GetLocalTermbases(paths);
			foreach (var termbase in result.Files)
			{
				AvailableTermbases.Add(termbase);
			}
			// Each flag is overwritten on every call, so a message reflects only the latest pick.
			// For example, picking a duplicate and then a valid file hides the duplicate message.
			ShowMessageForDuplicates = result.DuplicateFileNames;
			ShowMessageForOtherFiles = result.InvalidFileNames;
			ShowMessageForLargeFiles = result.MaxFileSizeExceeded;
			// Revalidated by hand because items are added to the collection in place, which never
			// passes through the property setter.
			ValidateProperty(nameof(AvailableTermbases), AvailableTermbases);
			// True when at least one termbase was added; ChooseTermbases ignores the result.
			return result.Files.Any();
		}

		public static ValidationResult ValidateAvailableTermbases(object value, ValidationContext context)
		{
			// Null, a value that is not a termbase collection, or an empty collection all fail.
			return value is ICollection<ILocalTermbaseSource> termbases && termbases.Count > 0
				? ValidationResult.Success
				: new ValidationResult(StringResources.MigrateLocalTbsToCloudWizard_TermbaseLocationPage_NoTermbasesSelected);
		}

		private void ChooseTermbases()
		{
			var paths = _filesSelector.GetPaths(StringResources.MigrateLocalTbsToCloudWizard_TermbaseLocationPage_Name, _locationSource.InitialLocation,
				ProjectApi.FileTypes.TermbaseFileFilter);
			// A cancelled or empty pick changes nothing, not even the remembered folder.
			if (paths == null || paths.Length == 0)
			{
				return;
			}
			_locationSource.InitialLocation = paths[0];
			AddFiles(paths.ToList());
		}

		private void RemoveSelection(IList selection)
		{
			// ToList copies the selection first, because removing items from AvailableTermbases
			// can change the selection list the view passed in.
			foreach (var termbase in selection.Cast<ILocalTermbaseSource>().ToList())
			{
				AvailableTermbases.Remove(termbase);
				// The provider is told of each removal too, keeping its paths in step with the
				// list.
				_sourceProvider.RemoveTermbasePath(termbase.FileName);
			}
		}
	}
}
