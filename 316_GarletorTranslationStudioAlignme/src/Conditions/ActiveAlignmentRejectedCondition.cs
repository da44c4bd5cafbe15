/*
 * Reports true only when the base session condition holds and the active session's current
 * selection includes at least one rejected alignment.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class ActiveAlignmentRejectedCondition : ActiveAlignmentSessionCondition, IActiveAlignmentRejectedCondition
    {
        protected override bool GetValue()
        {
            // Stop before reading the view part, so it is never touched when the base condition is
            // false.
            if (!base.GetValue()) return false;
            SelectionInfo ss = ActiveAlignmentSession.ViewPart.SelectionInfo;
            return ss.HaveAnyRejectedAlignments();
        }
    }
}
