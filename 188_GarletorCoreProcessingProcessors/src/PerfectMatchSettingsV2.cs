namespace Garletor.Core.Processing.Processors.PerfectMatch
{
	/// <summary>
	///   Represents all settings which define how perfect match transfer
	///   should be performed between documents.
	/// </summary>
	public class PerfectMatchSettingsV2
	{
		/// <summary>
		///   Instructs Alchemist to ignore segment formatting data while matching.
		/// </summary>
		public bool IgnoreFormatting { get; set; }


		/// <summary>
		/// Has no setter, so it stays at the constructor default of 2.
		/// </summary>
		public int MergingDepth { get; }

		/// <summary>
		///   Indicates Alchemist should perform strict duplicate matching.
		/// </summary>
		public bool StrictDuplicateMatching { get; set; }

		/// <summary>
		///   Defines how translation ststus should be set on segments which have
		///   been transferred with perfect match.
		/// </summary>
		public PmStatusV2 SegmentStatusAfterPM { get; set; }

		/// <summary>
		/// Defaults: ignore formatting, non-strict duplicate matching, merging depth 2, and keep
		/// the original segment status.
		/// </summary>
		public PerfectMatchSettingsV2()
		{
			IgnoreFormatting = true;
			StrictDuplicateMatching = false;
			MergingDepth = 2;
			SegmentStatusAfterPM = PmStatusV2.KeepOriginal;
		}
	}
}
