using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Commands;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    /// <summary>
    /// Applies the current match as the memory holds it, before fuzzy match repair changed it. Enabled while the
    /// active segment is unlocked and the current match was repaired.
    /// </summary>
    internal class ApplyNonRepairedSegmentTranslationAction : AbstractApplyTranslationAction
    {
        private readonly IActiveSegmentHasFuzzyMatchRepairCondition _condition;

        public ApplyNonRepairedSegmentTranslationAction(IActiveSegmentHasFuzzyMatchRepairCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += Condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            ApplyTranslation(true, _condition);
        }
    }
}
