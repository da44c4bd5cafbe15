using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    /// <summary>
    /// Applies the translation memory window's current match to the active segment. Enabled while the active segment
    /// is unlocked and the window has a current match.
    /// </summary>
    internal class ApplyActiveSegmentTranslationAction : AbstractApplyTranslationAction
    {
        private readonly IActiveSegmentHasTmResultsCondition _condition;

        public ApplyActiveSegmentTranslationAction(IActiveSegmentHasTmResultsCondition condition)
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
            ApplyTranslation(false, _condition);
        }
    }
}
