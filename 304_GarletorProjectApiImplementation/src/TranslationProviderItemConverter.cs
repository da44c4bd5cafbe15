namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The addresses of translation providers as the project file keeps them.
    /// </summary>
    internal static class TranslationProviderItemConverter
    {
        /// <summary>
        /// What a file-based translation memory's address starts with; the memory's path follows it.
        /// </summary>
        public static string GetFileBasedTranslationMemoryPrefix()
        {
            return Repositories.CascadeItemConverter.FileBasedTranslationMemoryScheme + "://";
        }
    }
}
