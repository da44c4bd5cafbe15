/*
 * True when the base session condition holds and the active session has a document whose IsDirty
 * flag is set.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class ActiveAlignmentSessionIsDirtyCondition : ActiveAlignmentSessionCondition, IActiveAlignmentSessionIsDirtyCondition
    {
        protected override bool GetValue()
        {
            // A null Document gives false before IsDirty is read.
            return base.GetValue() && ActiveAlignmentSession.Document != null && ActiveAlignmentSession.Document.IsDirty;
        }

        /// <summary>
        /// Recompute whenever the view part's dirty state changes, so the value follows IsDirty as
        /// edits happen.
        /// </summary>
        protected override void OnActiveViewPartIsDirtyChanged()
        {
            UpdateValue();
        }
    }
}
