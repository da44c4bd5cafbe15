using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.Core.Processing.Processors.PerfectMatch
{
	/// <summary>
	///   Represents all settings which define how perfect match transfer
	///   should be performed between documents of the file type framework.
	/// </summary>
	public class PerfectMatchSettings
	{
		/// <summary>
		///   Ignore segment formatting data while matching.
		/// </summary>
		public bool IgnoreFormatting { get; set; }

		/// <summary>
		///   How many new segments may be merged to match one original segment; zero turns merging off.
		/// </summary>
		public int MergingDepth { get; set; }

		/// <summary>
		///   A source found more than once is matched only where its context decides.
		/// </summary>
		public bool StrictDuplicateMatching { get; set; }

		/// <summary>
		///   Original segments at these confirmation levels are not transferred.
		/// </summary>
		public List<ConfirmationLevel> IgnoredConfirmationLevels { get; set; }

		/// <summary>
		///   Transferred segments get the perfect match status (locked, signed off) unless their original confirmation
		///   level is one of these; those keep their original status. Empty: every transferred segment gets it.
		/// </summary>
		public List<ConfirmationLevel> IgnoredConfirmationLevelsApplyPmStatus { get; set; }

		/// <summary>
		///   Comments of the original target are carried over with it.
		/// </summary>
		public bool TransferComments { get; set; }

		/// <summary>
		///   Translation origin metadata carried over with a transferred segment, where the original has it.
		/// </summary>
		public List<string> TransferMetaDataKeys { get; set; }

		/// <summary>
		/// Defaults: ignore formatting, non-strict duplicate matching, merging depth 2, unconfirmed originals
		/// (not translated, draft, rejected) are not transferred, comments and the origin's history are carried over.
		/// </summary>
		public PerfectMatchSettings()
		{
			IgnoreFormatting = true;
			StrictDuplicateMatching = false;
			MergingDepth = 2;
			IgnoredConfirmationLevels = new List<ConfirmationLevel>
			{
				ConfirmationLevel.Unspecified,
				ConfirmationLevel.Draft,
				ConfirmationLevel.RejectedTranslation,
				ConfirmationLevel.RejectedSignOff
			};
			IgnoredConfirmationLevelsApplyPmStatus = new List<ConfirmationLevel>();
			TransferComments = true;
			TransferMetaDataKeys = new List<string>
			{
				"FuzzyMatchRepair",
				"created_by",
				"created_on",
				"last_modified_by",
				"modified_on",
				"GARLETOR:NewSegmentInserted",
				"GARLETOR:FromRejectedVersion"
			};
		}
	}
}
