using System.IO;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
    /// <summary>
    /// Connects with File System enabling user to write path and filename as plain text instead of using new 'BrowseFolders'/'BrowseFiles' dialogs or new wizard page.
    /// Implements basic functionality for validating user input both for path and files. 
    /// Error or warning messages should be handled outside this class.
    /// </summary>
    public interface IFileBasedTmPathBrowser
    {
        /// <summary>
        /// Holds '/Location/' that is entered by user in appropriate text box.
        /// Is never 'preformed' automatically by another helper - modified only in 'ok' action at subscribing wizard page.
        /// </summary>
        string Location { get; }

        /// <summary>
        /// Holds 'FileName' that is entered by user in appropriate text box.
        /// Is never 'preformed' automatically by another helper - modified only in 'ok' action at subscribing wizard page.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Checks if file exists on specific location without 'Name.sdltm' part.
        /// </summary>
        /// <param name="allowOverwrite">Allows different file path checking algorithm for PlainTextChoice Wizard page</param>
        bool CheckTmAllowedOrOverwritten(bool allowOverwrite, out string errorMessage);


        /// <summary>
        /// Checks if path is available to user.
        /// </summary>
        bool CheckLocationAvailability(out string errorMessage);

        /// <summary>
        /// Validates Name for '/' and '\' characters.
        /// </summary>
        bool ValidateFileNameCharacters(out string errorMessage);

        /// <summary>
        /// Validates '/Location/' for '/' and '\' characters.
        /// </summary>
        bool ValidateFileLocationCharacters(out string errorMessage);

        /// <summary>
        /// Returns the full path built from Location and Name. The Check and Validate methods
        /// return their problems through errorMessage for the caller to show, so test their results
        /// before using this path.
        /// </summary>
        string GetFullPath();
    }
}
