/*
 * Contract for setting a shared language from a CultureInfo or an int, and for adding language
 * keys.
 */
using System.Globalization;

namespace Garletor.TranslationStudio.Terminology.Interfaces
{
    public interface ISharedUiLanguageUpdater
    {
        void UpdateSharedDrarovexLanguage(CultureInfo cultureInfo);
        void UpdateSharedDrarovexLanguage(int lcid);
        int AddSharedDrarovexLanguageKeys();
    }
}
