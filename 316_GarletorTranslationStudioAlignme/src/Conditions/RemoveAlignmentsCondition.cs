/*
 * True when the base session condition holds and the current selection includes any alignment that
 * could be removed.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class RemoveAlignmentsCondition : ActiveAlignmentSessionCondition, IRemoveAlignmentsCondition
    {
        protected override bool GetValue()
        {
            if (!base.GetValue()) return false;
            SelectionInfo ss = ActiveAlignmentSession.ViewPart.SelectionInfo;
            return ss.HaveAnyAlignments();
        }
    }
}
