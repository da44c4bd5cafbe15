/*
 * True when edit mode is active and both the source and target edit-mode selections hold at least
 * one segment; the counts are otherwise unlimited, so 3 and 5 also passes.
 */
using System.Linq;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class AlignmentEditModeOneToOneCondition : AlignmentEditModeActiveCondition
    {
        protected override bool GetValue()
        {
            if (base.GetValue())
            {
                var alignmentEditorViewPart = ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart;

                return alignmentEditorViewPart.EditModeSourceSelectedSegments.Any() &&
                    alignmentEditorViewPart.EditModeTargetSelectedSegments.Any();
            }

            return false;
        }
    }
}
