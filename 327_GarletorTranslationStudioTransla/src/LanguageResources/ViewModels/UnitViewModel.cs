/*
 * Wraps a Unit for display, looking up the resource string keyed "Unit_" plus the unit's name and
 * returning it from ToString so lists show it.
 */
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class UnitViewModel
    {
        public UnitViewModel(Unit unit)
        {
            Unit = unit;
        }

        public Unit Unit { get; }

        public string DisplayName => StringResources.ResourceManager.GetString($"Unit_{Unit}");

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
