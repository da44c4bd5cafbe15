namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
    /// <summary>
    /// Represents information about a translation memory template repository
    /// </summary>
    public interface ITranslationMemoryTemplateInfo
    {
        /// <summary>
        /// Gets the file path for a file based template
        /// </summary>
        string FilePath { get; }
    }
}
