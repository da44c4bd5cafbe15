/*
 * Holds the list of local translation memory files chosen for migration, along with the commands
 * that fill and trim it. Files come in through the folder command, the multi-file command and
 * AddFiles, and all three route to AppendToSelected. That method asks the source provider to load
 * them, adds one row per loaded file and records warning flags. It then raises the list's change
 * notification, which runs CheckTemporaryMessages; that handler turns each pending flag into a
 * visible message flag and clears it. A custom validation rule rejects an empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors.Core;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Interfaces;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Controls;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.Commands;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel
{
    public class LocalTranslationMemoriesViewModel : ValidationViewModelBase, IFileManager
    {
        private const string SettingsGroupId = "TranslationMemoryMigrationWizardData";
        private readonly string _defaultLocation = CommonPaths.DefaultTranslationMemoriesLocation;
        private readonly IFileBasedTmSourceProvider _fileBasedTmSourceProvider;
        /// <summary>
        /// Each _has flag holds a warning from the latest load until CheckTemporaryMessages
        /// consumes it. The _showMessage fields back the properties that the view binds.
        /// </summary>
        private bool _hasOtherFiles;
        private bool _hasDuplicates;
        private bool _hasLargeSize;
        private bool _showMessageForOtherFiles;
        private bool _showMessageForDuplicates;
        private bool _showMessageForLargeFiles;

        public OutputOptionsViewModel OutputOptionsViewModel { get; set; }

        public ICommand ChooseTmLocationCommand { get; internal set; }

        public ICommand ChooseFileBasedTmCommand { get; internal set; }

        public ICommand RemoveTmSelectionCommand { get; internal set; }

        public ICommand DragDropCommand { get; set; }

        public LocalTranslationMemoriesViewModel(IUserSettingsService userSettings,
            IPath path,
            IDirectory dir,
            IMultiplePathSelector filesSelector,
            ISingleFolderPathSelector folderSelector,
            OutputOptionsViewModel optionsViewModel,
            IFileBasedTmSourceProvider fileBasedTmSourceProvider)
        {
            _fileBasedTmSourceProvider = fileBasedTmSourceProvider;
            OutputOptionsViewModel = optionsViewModel;
            AvailableTranslationMemories = new ObservableCollection<SelectedTMViewModel>();
            // Both selection commands end in AppendToSelected. Their location retrievers are built
            // the same way except for the trailing true passed for the file command.
            ChooseTmLocationCommand = new SelectFromFolderCommand(new LocationSettingsRetriever(SettingsGroupId, _defaultLocation, path, dir, userSettings), folderSelector, dir, AppendToSelected);
            ChooseFileBasedTmCommand = new SelectLocalFilesCommand(new LocationSettingsRetriever(SettingsGroupId, _defaultLocation, path, dir, userSettings, true), filesSelector, AppendToSelected);
            RemoveTmSelectionCommand = new ActionCommand(ExecuteRemoveSelectionCommand);
            DragDropCommand = new DragAndDropCommand(this, true);
            ClearErrors();
            // The handler is attached to this object's own PropertyChanged, so every raise for
            // AvailableTranslationMemories, whether from adding or removing, checks the pending
            // flags.
            PropertyChanged += CheckTemporaryMessages;
            IsAddingFilesInProgress = false;
        }

        /// <summary>
        /// IsAddingFilesInProgress is set for the length of the load and reset in finally, so it
        /// clears even when the provider throws. The method is async void, so callers get control
        /// back at the first await and are not told when loading ends.
        /// </summary>
        internal async void AppendToSelected(string[] fileNames)
        {
            IsAddingFilesInProgress = true;
            try
            {
                var result =
                    await _fileBasedTmSourceProvider.GetFileBasedTms(new List<string>(fileNames));
                foreach (var file in result.Files)
                {
                    var selectedTM = new SelectedTMViewModel(file.FileName, file.TranslationUnits);
                    AvailableTranslationMemories.Add(selectedTM);
                }              
                if (result.MaxFileSizeExceeded)
                {
                    _hasLargeSize = true;
                }
                // Duplicate and invalid names are exclusive here: when a result reports both, only
                // the duplicate flag is set. The large-size flag is set independently of them.
                if (result.DuplicateFileNames)
                {
                    _hasDuplicates= true;
                }
                else if (result.InvalidFileNames)
                {
                    _hasOtherFiles = true;
                }
            }
            finally
            {
                IsAddingFilesInProgress = false;
            }

            // This raise has to come after the flag updates above, because CheckTemporaryMessages
            // reads the flags on this notification. The validation call then adds or clears the
            // no-selection error.
            RaisePropertyChanged(nameof(AvailableTranslationMemories));
            ValidateProperty(nameof(AvailableTranslationMemories), AvailableTranslationMemories);
        }

        /// <summary>
        /// Handles the command for removing one or more selected item(s) from the list of translation memories.
        /// </summary>
        /// <param name="obj">List of selected objects.</param>
        private void ExecuteRemoveSelectionCommand(object obj)
        {
            // The selection is copied to a new list first, so removing rows, which may also change
            // the passed list, does not disturb the loop. Each removed row's path is also dropped
            // from the provider, which keeps the provider in step with the visible rows.
            var selectedItems = ((IList)obj).Cast<SelectedTMViewModel>().ToList();
            for (var i = selectedItems.Count - 1; i >= 0; i--)
            {
                var selectedTm = selectedItems[i];
                AvailableTranslationMemories.Remove(selectedTm);
                _fileBasedTmSourceProvider.RemoveTranslationMemoryPath(selectedTm.FullPath);
            }

            RaisePropertyChanged(nameof(AvailableTranslationMemories));
        }

        public bool ShowMessageForOtherFiles
        {
            get
            {
                return _showMessageForOtherFiles;
            }
            set
            {
                _showMessageForOtherFiles = value;
                RaisePropertyChanged(nameof(ShowMessageForOtherFiles));
            }
        }

        public bool ShowMessageForDuplicates
        {
            get
            {
                return _showMessageForDuplicates;
            }
            set
            {
                _showMessageForDuplicates = value;
                RaisePropertyChanged(nameof(ShowMessageForDuplicates));
            }
        }

        public bool ShowMessageForLargeFiles
        {
            get
            {
                return _showMessageForLargeFiles;
            }
            set
            {
                _showMessageForLargeFiles = value;
                RaisePropertyChanged(nameof(ShowMessageForLargeFiles));
            }
        }

        /// <summary>
        /// Checking if temporary message should be displayed after adding or removing translation memories from the source collection.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Property changed event args.</param>
        private void CheckTemporaryMessages(object sender, PropertyChangedEventArgs e)
        {
            // Only the list's notification is acted on, so the message properties set below do not
            // re-enter this branch. Each pending flag turns its message on once and is then reset.
            // For example, a load with an oversized file shows the large-file message, and a later
            // load without one leaves that message as it was.
            if (e.PropertyName == nameof(AvailableTranslationMemories))
            {
                if (_hasDuplicates)
                {
                    ShowMessageForDuplicates = true;
                    _hasDuplicates = false;                                       
                }
                if (_hasOtherFiles)
                {
                    ShowMessageForOtherFiles = true;
                    _hasOtherFiles = false;
                }
                if (_hasLargeSize)
                {
                    ShowMessageForLargeFiles = true;
                    _hasLargeSize = false;
                }
            }
        }

        public bool IsAddingFilesInProgress { get => Get<bool>(); set => this.Set(value); }

        [CustomValidation(typeof(LocalTranslationMemoriesViewModel), nameof(ValidateAvailableTranslationMemories))]
        public ObservableCollection<SelectedTMViewModel> AvailableTranslationMemories
        {
            get { return Get<ObservableCollection<SelectedTMViewModel>>(); }
            set
            {
                // Assigning a collection with the same items in the same order is ignored, so
                // nothing is stored or raised.
                if (AvailableTranslationMemories?.SequenceEqual(value) == true)
                {
                    return;
                }

                Set(value);
            }
        }

        /// <summary>
        /// Passes when the object being validated is some other type. Otherwise it fails with the
        /// no-selection message while the list is empty.
        /// </summary>
        public static ValidationResult ValidateAvailableTranslationMemories(object o, ValidationContext context)
        {
            if (!(context.ObjectInstance is LocalTranslationMemoriesViewModel vm))
            {
                return ValidationResult.Success;
            }

            if (vm.AvailableTranslationMemories.Any())
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(StringResources.TranslationMemoryMigrationWizard_Error_NoTMsSelected);
        }

        /// <summary>
        /// Reports success at once: AppendToSelected is not awaited, so files may still be loading
        /// when this returns.
        /// </summary>
        public bool AddFiles(List<string> paths)
        {
            AppendToSelected(paths.ToArray());
            return true;
        }
    }
}
