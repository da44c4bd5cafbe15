/*
 * True when the active session's alignment model still holds an unconfirmed alignment that the
 * user could confirm.
 */
using System.Linq;

using Garletor.Core.Processing.Alignment.Common;
using Garletor.TranslationStudio.AlignmentEditor.EditorControl;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class AlignmentsToConfirmCondition: ActiveAlignmentSessionCondition, IAlignmentsToConfirmCondition
    {
        protected override bool GetValue()
        {
            // Alignments of type Execution or GeneratedTag never count here, even when
            // unconfirmed.
            return base.GetValue() && ActiveAlignmentSession.ViewPart.AlignmentModel.Alignments.Any(aligment =>!aligment.Confirmed && aligment.AlignmentType!= AlignmentType.Execution && aligment.AlignmentType != AlignmentType.GeneratedTag);
        }
    }
}
