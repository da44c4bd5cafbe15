using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How well a translation memory match fits: its base score and the penalties taken off it.
	/// </summary>
	[DataContract]
	public class ScoringResult
	{
		public ScoringResult()
		{
			AppliedPenalties = new List<AppliedPenalty>();
		}

		/// <summary>
		/// The similarity of the match, 0 to 100, before penalties.
		/// </summary>
		[DataMember]
		public int BaseScore { get; set; }

		[DataMember]
		public List<AppliedPenalty> AppliedPenalties { get; set; }

		/// <summary>
		/// The match value: the base score less the penalties, never below 0.
		/// </summary>
		public int Match
		{
			get
			{
				int score = BaseScore - (AppliedPenalties?.Sum(p => p.Malus) ?? 0);
				return score < 0 ? 0 : score;
			}
		}

		public bool IsExactMatch => BaseScore == 100;

		[DataMember]
		public TextContextMatch TextContextMatch { get; set; }

		[DataMember]
		public bool IsStructureContextMatch { get; set; }

		[DataMember]
		public bool IdContextMatch { get; set; }

		[DataMember]
		public bool TargetSegmentDiffers { get; set; }

		[DataMember]
		public bool MemoryTagsDeleted { get; set; }

		[DataMember]
		public bool TagMismatch { get; set; }

		[DataMember]
		public int ResolvedPlaceables { get; set; }

		/// <summary>
		/// The edit distance between the searched segment and the memory unit's source.
		/// </summary>
		[DataMember]
		public Core.EditDistance.EditDistance EditDistance { get; set; }

		/// <summary>
		/// How many text parts of the match were replaced to fit the searched segment.
		/// </summary>
		[DataMember]
		public int TextReplacements { get; set; }

		/// <summary>
		/// How many placeables of the match changed their format to fit the searched segment.
		/// </summary>
		[DataMember]
		public int PlaceableFormatChanges { get; set; }

		/// <summary>
		/// For concordance searches: the ranges of the matched segment that hold the searched text.
		/// </summary>
		[DataMember]
		public List<SegmentRange> MatchingConcordanceRanges { get; set; }

		public AppliedPenalty FindPenalty(PenaltyType type)
		{
			return AppliedPenalties?.FirstOrDefault(p => p.Type == type);
		}

		public void ApplyPenalty(AppliedPenalty penalty)
		{
			if (AppliedPenalties == null)
				AppliedPenalties = new List<AppliedPenalty>();
			// A kind of penalty counts once, except filter penalties, one a filter.
			if (penalty.Type != PenaltyType.FilterPenalty && FindPenalty(penalty.Type) != null)
				return;
			AppliedPenalties.Add(penalty);
		}

		public void RemovePenalty(PenaltyType type)
		{
			AppliedPenalties?.RemoveAll(p => p.Type == type);
		}
	}
}
