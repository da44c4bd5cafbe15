/*
 * Toggles the lock on the target selection through the active view, with the enabled state bound
 * to the active-segment condition.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Locks the selected target content, or unlocks it when it lies in locked content.
    /// </summary>
    internal class LockContentAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;

        public LockContentAction(IActiveSegmentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            var view = _condition.ActiveView;
            // Nothing happens when there is no active view.
            if (view == null)
            {
                return;
            }
            // The view's check picks the direction: a selection it reports as locked is unlocked,
            // and any other selection is locked.
            if (view.IsSelectionLocked())
            {
                view.UnlockSelection();
            }
            else
            {
                view.LockSelection();
            }
        }
    }
}
