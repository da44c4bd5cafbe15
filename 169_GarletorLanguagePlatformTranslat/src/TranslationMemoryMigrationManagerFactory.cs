using System;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Provides the translation memory migration manager instance to be used when processing TM databases.
    /// </summary>
    public static class TranslationMemoryMigrationManagerFactory
    {
        public static ITranslationMemoryMigrationManager Create()
        {
            // Resolved by name at run time, so this assembly has no compile-time reference to the
            // implementation; passing true throws if the type or assembly cannot be loaded.
            var type = Type.GetType("Garletor.LanguagePlatform.TranslationMemoryMigrationApi.Implementation.TranslationMemoryMigrationManager, Garletor.LanguagePlatform.TranslationMemoryMigrationApi.Implementation", true);
            // Needs a public parameterless constructor on the loaded type; the cast fails if it
            // does not implement the interface.
            var manager = (ITranslationMemoryMigrationManager)Activator.CreateInstance(type);

            return manager;
        }
    }
}
