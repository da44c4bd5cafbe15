/*
 * Allows adding an alignment only when the selection has a single-alignment shape and none of the
 * selected items is already aligned.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    using EditorControl.AlignmentColumn;

    internal class AddAlignmentCondition : ActiveAlignmentSessionCondition, IAddAlignmentCondition
    {
        protected override bool GetValue()
        {
            if (!base.GetValue()) return false;
            SelectionInfo ss = ActiveAlignmentSession.ViewPart.SelectionInfo;
            // For example, 1 left and 3 right passes this check, and 3 left and 3 right fails; see
            // CardinalityValidator.IsSingleAlignment.
            if (!CardinalityValidator.IsSingleAlignment(ss.LeftCount, ss.RightCount)) return false;
            return !ss.HaveAnyAlignments();
        }
    }
}
