/*
 * True when the base session condition holds and the active session's view mode is Alignment; the
 * mode is read only after the base check passes.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class ActiveAlignmentSessionInAlignmentModeCondition: ActiveAlignmentSessionCondition, IActiveAlignmentSessionInAlignmentModeCondition
    {
        protected override bool GetValue()
        {
            return base.GetValue() && ActiveAlignmentSession.SessionViewMode == AlignmentSessionViewMode.Alignment;
        }
    }
}
