namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
    /// <summary>
    /// Represents a translation memory repository
    /// </summary>
    public interface ITranslationMemoryRepository
    {
        /// <summary>
        /// Gets a <see cref="TranslationMemoryInfoCollection"/> of <see cref="ITranslationMemoryInfo"/> that represent information
        /// about translation memories that have information persisted into this repository
        /// </summary>
        TranslationMemoryInfoCollection TranslationMemories { get; }

        /// <summary>
        /// Gets a <see cref="LanguageResourceGroupInfoCollection"/> of <see cref="IFileBasedLanguageResourceGroupInfo"/> that represent
        /// information about language resource groups that have information persisted into this repository
        /// </summary>
        LanguageResourceGroupInfoCollection LanguageResourceGroups { get; }

        /// <summary>
        /// Registers a translation memory with this repository
        /// </summary>
        /// <param name="tmUri">the translation memory URI</param>
        /// <returns>An instance of an added <see cref="ITranslationMemoryInfo"/></returns>
        ITranslationMemoryInfo AddTranslationMemory(System.Uri tmUri);

        /// <summary>
        /// Registers a file based language resource bundle (*.sdltmc) with this repository
        /// </summary>
        /// <param name="languageResourceGroupFilePath">the language resource bundle file path</param>
        /// <returns>An instance of an added <see cref="IFileBasedLanguageResourceGroupInfo"/>></returns>
        IFileBasedLanguageResourceGroupInfo AddLanguageResourceGroup(string languageResourceGroupFilePath);

        /// <summary>
        /// Removes a translation memory from this repository
        /// </summary>
        /// <param name="tmUri">the translation memory URI</param>
        void RemoveTranslationMemory(System.Uri tmUri);

        /// <summary>
        /// Removes a language resource group from this repository
        /// </summary>
        /// <param name="languageResourceGroupFilePath">the language resource group file path</param>
        void RemoveLanguageResourceGroup(string languageResourceGroupFilePath);

        /// <summary>
        /// Saves this repository
        /// </summary>
        void Save();
    }
}
