namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a legacy translation memory which contains its own language resources.
    /// </summary>
    public interface ILegacyTranslationMemory
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        string DisplayName
        {
            // The name is for display; Url identifies the memory and may differ from it.
            get;
        }

        /// <summary>
        /// Gets the URL.
        /// </summary>
        string Url { get; }

        /// <summary>
        /// Checks this translation memory for inconsistencies.
        /// </summary>
        void Check();

        /// <summary>
        /// Gets the legacy translation memory setup. This will be used later to populate
        /// the required translation memory setup fields when a new translation memory is
        /// created. The newly created translation memory setup is derived from this one
        /// but will not modify this setup.
        /// </summary>
        /// <returns>The <see cref="ILegacyTranslationMemorySetup"/> instance.</returns>
        ILegacyTranslationMemorySetup GetSetup();
    }
}
