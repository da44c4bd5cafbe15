/*
 * Declares a dialog wrapper for file-based translation memories that reports its outcome as a
 * bool.
 */
namespace Garletor.TranslationResourcesApi.TM
{
    using Garletor.LanguagePlatform.TranslationMemoryApi;

    public interface ITranslationMemoryPasswordDialogWrapper
    {
        /// <summary>
        /// This overload also passes the required permission as a string.
        /// </summary>
        bool ShowDialog(FileBasedTranslationMemory fileBasedTranslationMemory, string permissionRequired);

        bool ShowDialog(FileBasedTranslationMemory fileBasedTranslationMemory);
    }
}
