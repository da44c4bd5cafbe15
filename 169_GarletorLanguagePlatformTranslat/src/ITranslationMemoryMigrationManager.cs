using System;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents the translation memory migration manager instance which is used to open input legacy translation memories.
    /// </summary>
    public interface ITranslationMemoryMigrationManager
    {
        /// <summary>
        /// Creates a new migration project.
        /// </summary>
        /// <returns>The <see cref="IMigrationProject"/> instance.</returns>
        IMigrationProject CreateMigrationProject();

        /// <summary>
        /// Gets a Drarovex file based translation memory specified by its file path in Drarovex format.
        /// </summary>
        /// <param name="tmwFilePath">The file path to the translation memory.</param>
        /// <returns>A <see cref="IFileBasedDrarovexLegacyTranslationMemory"/> instance.</returns>
        IFileBasedDrarovexLegacyTranslationMemory GetFileBasedDrarovexLegacyTranslationMemory(string tmwFilePath);

        /// <summary>
        /// Gets a Drarovex file based translation memory specified by its file path and the administrator password.
        /// </summary>
        /// <param name="tmwFilePath">The file path to the translation memory.</param>
        /// <param name="adminPassword">The administrator password.</param>
        IFileBasedDrarovexLegacyTranslationMemory GetFileBasedDrarovexLegacyTranslationMemory(string tmwFilePath, string adminPassword);

        /// <summary>
        /// Gets a Drarovex server based translation memory specified by its URL.
        /// </summary>
        /// <param name="url">The URL of the translation memory.</param>
        /// <returns>A <see cref="IServerBasedDrarovexLegacyTranslationMemory"/> instance.</returns>
        IServerBasedDrarovexLegacyTranslationMemory GetServerBasedDrarovexLegacyTranslationMemory(string url);

        /// <summary>
        /// Gets an SDLX translation memory specified by its database connection string.
        /// </summary>
        /// <param name="connectionString">The database connection string.</param>
        /// <param name="type">The type of the translation memory: file, server or SQL Server.</param>
        /// <returns>The <see cref="ISdlxLegacyTranslationMemory"/> instance.</returns>
        ISdlxLegacyTranslationMemory GetSdlxLegacyTranslationMemory(string connectionString, SdlxTranslationMemoryType type);

        /// <summary>
        /// Gets a TMX translation memory specified by its .tmx file path.
        /// </summary>
        /// <param name="tmxFilePath">The path to the TMX file.</param>
        /// <returns>The TMX legacy translation memory.</returns>
        ITmxLegacyTranslationMemory GetTmxLegacyTranslationMemory(string tmxFilePath);

        /// <summary>
        /// Creates a new file-based SDLX translation memory creator. This corresponds to the
        /// Convert to SDLX File-based Translation Memory wizard functionality.
        /// </summary>
        IFileBasedTranslationMemoryCreator CreateFileBasedTranslationMemoryCreator();

        /// <summary>
        /// Creates a new server-based SDLX translation memory creator. This corresponds to the
        /// Convert to SDLX Server-based Translation Memory wizard functionality.
        /// </summary>
        IServerBasedTranslationMemoryCreator CreateServerBasedTranslationMemoryCreator();

        /// <summary>
        /// Gets an adapter for the specified <see cref="ITranslationMemory"/> and language direction.
        /// </summary>
        ITranslationMemoryAdapter GetTranslationMemoryAdapter(ITranslationMemory translationMemory, LanguagePair languageDirection);

        /// <summary>
        /// Returns an instance of a WorkbenchTxtConverter class.
        /// </summary>
        IWorkbenchTxtConverter CreateWorkbenchTxtConverter();
    }
}
