using Garletor.Desktop.Platform.Interfaces.FileSelection;

namespace Garletor.TranslationStudio.Common
{
    /// <summary>
    /// Contains all file selector options where only one file is selected at a time.
    /// </summary>
    public class SinglePathSelector : ISinglePathSelector
    {
        #region Public Methods

        /// <summary>
        /// This method opens a folder selection dialog and returns the selected folder.
        /// </summary>
        /// <param name="title">Default title of the folder selection dialog.</param>
        /// <param name="initialLocation">Initial folder location.</param>
        /// <returns>Selected folder.</returns>
        public string ShowFolderSelectionDialog(string title, string initialLocation) =>
            CommonPaths.ShowFolderSelectionDialog(initialLocation, title);

        /// <summary>
        /// The method receives an initial project package folder and returns the folder after a user selected a new folder path.
        /// </summary>
        /// <param name="defaultDirectory">The folder in which the user can start moving around the directories.</param>
        /// <returns>Selected folder.</returns>
        public string BrowseCreateProjectPackagesFolder(string defaultDirectory) =>
            CommonPaths.BrowseCreateProjectPackagesFolder(defaultDirectory);

        #endregion Public Methods
    }
}
