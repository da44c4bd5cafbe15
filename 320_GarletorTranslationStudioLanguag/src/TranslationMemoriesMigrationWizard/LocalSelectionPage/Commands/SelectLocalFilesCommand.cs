/*
 * Lets the user pick one or more translation memory files in a multi-file dialog and hands the
 * chosen paths to the post-execute callback. The dialog's starting folder is read from the
 * inherited location source and written back to it.
 */
using System;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.Commands
{
    internal class SelectLocalFilesCommand : SelectFilesCommand
    {
        public SelectLocalFilesCommand(ILocationSettingsRetriever locationSource, IMultiplePathSelector pathsSelector, Action<string[]> postExecute = null)
            : base(locationSource, postExecute)
        {
            PathsSelector = pathsSelector;
        }

        public IMultiplePathSelector PathsSelector { get; }

        protected override void ExecuteChooseLocation()
        {
            // Joins three file-dialog filter entries with "|" so that the dialog offers all three
            // file-type choices.
            var filter =
                ProjectApi.FileTypes.TranslationMemorySdltmAndTmxFileFilter + "|" +
                ProjectApi.FileTypes.TranslationMemoryTmxFileFilter + "|" +
                ProjectApi.FileTypes.TranslationMemoryFileFilter;

            var paths = PathsSelector.GetPaths(
                global::Garletor.TranslationStudio.Common.StringResources.CommonPaths_OpenTranslationMemory_Title,
                LocationSource.InitialLocation,
                filter);
            // A cancelled dialog may give null or an empty array, and either one leaves the stored
            // location and the list unchanged.
            if (paths != null && paths.Length > 0)
            {
                LocationSource.InitialLocation = paths[0];
                PostExecute(paths);
            }
        }
    }
}
