/*
 * An edit-mode condition that also requires the source and target selection sizes to form an
 * allowed pair.
 */
using System.Linq;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class AlignmentEditModeManyToManyCondition : AlignmentEditModeActiveCondition
    {
        protected override bool GetValue()
        {
            if (base.GetValue())
            {
                var alignmentEditorViewPart = ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart;

                return ValidateAlignmentType(
                    alignmentEditorViewPart.EditModeSourceSelectedSegments.Count(), 
                    alignmentEditorViewPart.EditModeTargetSelectedSegments.Count());
            }

            return false;
        }

        /// <summary>
        /// Accepts exactly the pairs where each side has at least one segment and the two add up to
        /// at most four. For example, 2 and 2 passes, while 2 and 3 or 4 and 0 fail.
        /// </summary>
        private static bool ValidateAlignmentType(int leftCount, int rightCount)
        {
            return (leftCount == 1 && rightCount == 1) ||
                   (leftCount == 1 && rightCount == 2) ||
                   (leftCount == 1 && rightCount == 3) ||
                   (leftCount == 2 && rightCount == 1) ||
                   (leftCount == 2 && rightCount == 2) ||
                   (leftCount == 3 && rightCount == 1);
        }
    }
}
