using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    /// <summary>
    /// Applies the translation memory window's current result to the active segment. Enabled while the active segment
    /// is unlocked and the window holds a result found for it.
    /// </summary>
    internal class ApplyTranslationAction : AbstractApplyTranslationAction
    {
        private readonly IActiveSegmentTMSearchCondition _condition;

        public ApplyTranslationAction(IActiveSegmentTMSearchCondition condition)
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
