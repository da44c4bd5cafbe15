/*
 * True when the active session's alignment model contains at least one alignment linking items on
 * both sides.
 */
using System.Linq;

using Garletor.TranslationStudio.AlignmentEditor.EditorControl;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class AlignmentsToRemoveCondition: ActiveAlignmentSessionCondition, IAlignmentsToRemoveCondition
    {
        protected override bool GetValue()
        {
            // One-sided alignments do not count. For example, 0:1 or 1:0 fails this check, and 1:2
            // passes.
            return base.GetValue() && ActiveAlignmentSession.ViewPart.AlignmentModel.Alignments.Any(aligment =>aligment.LeftIds.Any() && aligment.RightIds.Any());
        }
    }
}
