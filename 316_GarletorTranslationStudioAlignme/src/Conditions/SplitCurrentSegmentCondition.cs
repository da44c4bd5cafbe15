namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the active session shows an alignment of two documents and the cursor stands inside the text of the
	/// current segment, where it can be split in two.
	/// </summary>
	internal class SplitCurrentSegmentCondition : ActiveAlignmentSessionCondition, ISplitCurrentSegmentCondition
	{
		protected override bool GetValue()
		{
			return base.GetValue() && ActiveAlignmentSession.SessionViewMode == AlignmentSessionViewMode.Alignment
				&& ActiveAlignmentSession.ViewPart != null && ActiveAlignmentSession.ViewPart.SelectionInfo.CanSplitCurrentSegment;
		}
	}
}
