using System;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Creates a file-based SDLX translation memory (Convert to SDLX wizard functionality).
    /// </summary>
    public interface IFileBasedTranslationMemoryCreator : ITranslationMemoryCreator
    {
        /// <summary>
        /// Gets or sets the translation memory directory.
        /// </summary>
        string TranslationMemoryDirectory
        {
            // Only a directory is set here; file names for the created memories are not chosen
            // through this interface.
            get;
            set;
        }
    }
}
