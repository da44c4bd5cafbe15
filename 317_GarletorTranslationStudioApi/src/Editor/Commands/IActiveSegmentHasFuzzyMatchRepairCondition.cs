using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Api.Editor.Commands
{
    /// <summary>
    /// True while the active segment is unlocked and the translation memory window's current match was changed by
    /// fuzzy match repair (it keeps the memory's original form).
    /// </summary>
    public interface IActiveSegmentHasFuzzyMatchRepairCondition : IActiveSegmentCondition
    {
    }
}
