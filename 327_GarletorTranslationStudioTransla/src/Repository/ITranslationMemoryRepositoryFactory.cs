namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
    /// <summary>
    /// Represents a translation memory repository factory
    /// </summary>
    public interface ITranslationMemoryRepositoryFactory
    {
        /// <summary>
        /// Creates a new translation memory repository
        /// </summary>
        /// <returns>An instance of a <see cref="ITranslationMemoryRepository"/></returns>
        ITranslationMemoryRepository CreateTranslationMemoryRepository();

        /// <summary>
        /// Opens an existing translation memory repository
        /// </summary>
        /// <returns>An instance of a <see cref="ITranslationMemoryRepository"/></returns>
        ITranslationMemoryRepository OpenTranslationMemoryRepository();
    }
}
