using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents an SDLX translation memory.
    /// </summary>
    public interface ISdlxLegacyTranslationMemory : IExportableLegacyTranslationMemory, ILegacyTranslationMemory
    {
        /// <summary>
        /// Gets the connection string used to connect to this translation memory.
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// Gets the type of this SDLX translation memory: file, server or SQL Server.
        /// </summary>
        SdlxTranslationMemoryType Type { get; }

        /// <summary>
        /// Gets or sets a value indicating whether password authentication is required.
        /// </summary>
        bool PasswordAuthentication
        {
            // Settable, unlike ConnectionString and Type, so callers can change it after the
            // memory has been opened.
            get;
            set;
        }
    }
}
