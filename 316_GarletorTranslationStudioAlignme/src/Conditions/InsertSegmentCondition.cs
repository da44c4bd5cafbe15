namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	/// <summary>
	/// True while the active session shows an alignment of two documents and a segment is current on the side that has
	/// the focus: a new segment can go before or after it.
	/// </summary>
	internal class InsertSegmentCondition : ActiveAlignmentSessionCondition, IInsertSegmentCondition
	{
		public InsertSegmentCondition()
		{
			InsertBefore = true;
		}

		protected InsertSegmentCondition(bool insertBefore)
		{
			InsertBefore = insertBefore;
		}

		/// <summary>
		/// Whether the segment goes before the current one; after it otherwise.
		/// </summary>
		protected bool InsertBefore { get; }

		protected override bool GetValue()
		{
			return base.GetValue() && ActiveAlignmentSession.SessionViewMode == AlignmentSessionViewMode.Alignment
				&& ActiveAlignmentSession.ViewPart != null && ActiveAlignmentSession.ViewPart.SelectionInfo.CurrentSegment != null;
		}
	}
}
