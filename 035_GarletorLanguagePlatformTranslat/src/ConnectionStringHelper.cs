/*
 * Builds connection settings for the translation memory store from configuration, choosing the
 * connection string by the configured provider.
 */
using Microsoft.Extensions.Configuration;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;
using System;
using System.Configuration;
using System.Linq;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
    internal class ConnectionStringHelper
    {
        public static ConnectionStringSettings GetConnectionStringSettings(IConfiguration configuration, string name = null)
        {
            var connection = new ConnectionStringSettings();

            if (name == null)
            {
                name = StorageFactory.ConnectionStringName;
            }

            string[] SupportedProviders = { "microsoft.data.sqlclient", "npgsql", "system.data.sqlite" };

            // The provider is lower-cased so that any casing in configuration matches the ordinal
            // check against the three supported names.
            var provider = configuration["Provider"].ToLowerInvariant();

            if (!SupportedProviders.Contains(provider, StringComparer.Ordinal))
            {
                throw new TranslationMemoryException("Unknown provider: " + provider);
            }

            // Connection strings are keyed by name and provider joined with a hyphen: name tm with
            // provider Npgsql looks up tm-npgsql. If that entry is absent, the method returns null
            // rather than throwing.
            connection.ConnectionString = configuration.GetConnectionString(name + "-" + provider);

            if (connection.ConnectionString != null)
            {
                connection.ProviderName = provider;
                return connection;
            }

            return null;
        }
    }
}
