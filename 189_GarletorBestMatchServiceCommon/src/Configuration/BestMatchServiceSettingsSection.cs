/*
 * Configuration section holding three independent setting collections, read from its tracking,
 * auth0 and encryption child elements; each property returns the collection the configuration
 * system built for that element.
 */
namespace Garletor.BestMatchService.Common.Configuration
{
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("ReSharper", "CheckNamespace")]
    public class BestMatchServiceSettingsSection : ConfigurationSection
    {
        [ConfigurationProperty("tracking")]
        public BestMatchServiceSettingsElementCollection Tracking => (BestMatchServiceSettingsElementCollection)this["tracking"];

        [ConfigurationProperty("auth0")]
        public BestMatchServiceSettingsElementCollection Auth0  => (BestMatchServiceSettingsElementCollection)this["auth0"];

        [ConfigurationProperty("encryption")]
        public BestMatchServiceSettingsElementCollection Encryption => (BestMatchServiceSettingsElementCollection)this["encryption"];
    }
}
