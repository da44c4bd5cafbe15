/*
 * True when the base session condition holds, retrofit mode is off, and the selection has
 * unaligned items on both sides.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    internal class ConnectOneToOneAlignmentsCondition : ActiveAlignmentSessionCondition, IConnectOneToOneAlignmentsCondition
    {
        protected override bool GetValue()
        {
            if (!base.GetValue()) return false;
            // Retrofit mode turns this off before the selection is checked.
            if (RetrofitHelper.IsInRetrofitMode) return false;
            SelectionInfo ss = ActiveAlignmentSession.ViewPart.SelectionInfo;
            return ss.HaveEmptyAlignmentsOnBothSides();
        }
    }
}
