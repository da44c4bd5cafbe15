namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    /// <summary>
    /// Represents a language resource editor
    /// </summary>
    public interface ILanguageResourceEditor
    {
        /// <summary>
        /// Edits the specified language resource
        /// </summary>
        /// <param name="languageResourceEntry">the language resource</param>
        void Edit(LanguageResourceEntry languageResourceEntry);
    }
}
