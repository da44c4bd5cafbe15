using System;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel
{
    /// <summary>
    /// Command to select a folder where we then select files from.
    /// </summary>
    internal class SelectFromFolderCommand : SelectFilesCommand
    {
        public SelectFromFolderCommand(ILocationSettingsRetriever locationRetriever,
            ISingleFolderPathSelector folderSelector,
            IDirectory dir,
            Action<string[]> postExecute = null)
            : base(locationRetriever, postExecute)
        {
            FolderSelector = folderSelector;
            DirectoryWrapper = dir;
        }

        internal ISingleFolderPathSelector FolderSelector { get; }

        internal IDirectory DirectoryWrapper { get; }

        /// <summary>
        /// Overridden to handle the TM source where we select a folder and from that folder, we need to find out the files within the folder.
        /// </summary>
        protected override void ExecuteChooseLocation()
        {
            // With no start location the folder dialog is never shown.
            if (string.IsNullOrEmpty(LocationSource?.InitialLocation))
            {
                return;
            }

            // The start folder is created if missing so the dialog can open there.
            if (!DirectoryWrapper.Exists(LocationSource.InitialLocation))
            {
                DirectoryWrapper.CreateDirectory(LocationSource.InitialLocation);
            }

            var path =
                FolderSelector.GetFolderPath(FolderSelector.CreateDefaultDialog(StringResources.GeneralTranslationMemoryPropertiesControl_SelectLocationDialog_Description,
                    LocationSource.InitialLocation));
            // The true flag is passed to the folder lookup; the files found are what get added.
            var paths = FolderSelector.GetPathsInFolder(path, true, null);

            // An empty folder or a cancelled dialog adds nothing and keeps the old start location.
            if (paths == null || paths.Length == 0)
            {
                return;
            }

            LocationSource.InitialLocation = path;
            PostExecute(paths);
        }
    }
}
