namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
    /// <summary>
    /// Represents information about a language resource group that is stored in an lrg container file
    /// </summary>
    public interface IFileBasedLanguageResourceGroupInfo
    {
        /// <summary>
        /// Gets the lrg container file path
        /// </summary>
        string FilePath { get; }
    }
}
