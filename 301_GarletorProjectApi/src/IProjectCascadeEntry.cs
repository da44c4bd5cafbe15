using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Represents a project cascade entry.
    /// It contains an IProjectCascadeEntryData and an entry of type ITranslationProviderLanguageDirection.
    /// </summary>
    public interface IProjectCascadeEntry
    {
        /// <summary>
        /// Gets the IProjectCascadeEntryData for the selected TM or MT.
        /// </summary>
        IProjectCascadeEntryData ProjectCascadeEntryData { get; }
        
        /// <summary>
        /// Gets the ITranslationProviderLanguageDirection from the cascade.        
        /// </summary>
        ITranslationProviderLanguageDirection TranslationProviderLanguageDirection { get; } 
    }
}
