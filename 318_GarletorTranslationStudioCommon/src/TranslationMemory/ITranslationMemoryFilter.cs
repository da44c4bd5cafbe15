using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    /// <summary>
    /// Predicate that decides whether a translation memory is kept; true means it passes the
    /// filter.
    /// </summary>
    public interface ITranslationMemoryFilter
    {
        bool Filter(ITranslationMemory tm);
    }
}
