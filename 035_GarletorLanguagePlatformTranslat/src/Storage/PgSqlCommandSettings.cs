using System;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    /// <summary>
    /// Settings for <see cref="System.Data.SqlClient.SqlCommand" />
    /// </summary>
    internal class PgSqlCommandSettings
    {
        /// <summary>
        /// Gets or sets the command timeout.
        /// </summary>
        public TimeSpan CommandTimeout { get; set; } = TimeSpan.FromMinutes(3);

        /// <summary>
        /// Default <see cref="PgSqlCommandSettings"/>.
        /// </summary>
        public static PgSqlCommandSettings Default { get; } = new PgSqlCommandSettings();
    }
}
