/*
 * Ctrl+Alt+M action that applies a fragment match by calling the base ApplyFragmentMatch with the
 * editor service held by the injected fragment-match condition. Its enabled state simply mirrors
 * the condition's value. That value is copied once in OnInit and then again on each ValueChanged.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    [Shortcut(Keys.Control | Keys.Alt | Keys.M)]
    internal class ApplyFragmentMatchAction : AbstractApplyTranslationAction
    {
        private readonly IActiveSegmentFragmentMatchCondition _condition;

        public ApplyFragmentMatchAction(IActiveSegmentFragmentMatchCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            ApplyFragmentMatch(_condition.EditorService);
        }
    }
}
