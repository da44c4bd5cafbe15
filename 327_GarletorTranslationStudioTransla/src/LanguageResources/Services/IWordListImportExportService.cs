using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services
{
    /// <summary>
    /// Represents a service that can import an export a word list
    /// </summary>
    public interface IWordListImportExportService
    {
        /// <summary>
        /// Imports a word list
        /// </summary>
        /// <returns>A word list and boolean value representing a result that shows whether list was imprted or not from view file</returns>
        (List<string> wordList, bool fromFile) ImportWordList();

        /// <summary>
        /// Exports a word list 
        /// </summary>
        /// <param name="wordList">the word list</param>
        void ExportWordList(List<string> wordList);
    }
}
