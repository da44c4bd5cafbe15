using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Specifies the mode to use when performing a concordance search.
    /// </summary>
    public enum ConcordanceSearchMode
    {
        /// <summary>
        /// Search the source.
        /// </summary>
        Source,
        /// <summary>
        /// Search the target.
        /// </summary>
        Target
    }
}
