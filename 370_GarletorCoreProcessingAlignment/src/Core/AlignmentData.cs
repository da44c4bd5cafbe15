using System;
using System.Collections.Generic;
using Garletor.Core.Processing.Alignment.Common;

namespace Garletor.Core.Processing.Alignment.Core
{
	/// <summary>
	/// One alignment: the source (left) segments and the target (right) segments that translate each other, how sure
	/// the aligner is of it and whether the user confirmed it. Either side may be empty: a segment nothing on the
	/// other side translates.
	/// </summary>
	public class AlignmentData : ICloneable
	{
		public AlignmentData()
		{
			LeftIds = new List<DocumentSegmentId>();
			RightIds = new List<DocumentSegmentId>();
		}

		public AlignmentData(IEnumerable<DocumentSegmentId> leftIds, IEnumerable<DocumentSegmentId> rightIds)
		{
			LeftIds = new List<DocumentSegmentId>(leftIds);
			RightIds = new List<DocumentSegmentId>(rightIds);
			AlignmentType = TypeOf(LeftIds.Count, RightIds.Count);
		}

		public List<DocumentSegmentId> LeftIds { get; set; }

		public List<DocumentSegmentId> RightIds { get; set; }

		public bool Confirmed { get; set; }

		public AlignmentQuality Quality { get; set; }

		/// <summary>
		/// The aligner's score of the alignment, 0 to 100; the band of <see cref="Quality"/> follows from it.
		/// </summary>
		public int Score { get; set; }

		public AlignmentType AlignmentType { get; set; }

		public object Clone()
		{
			return new AlignmentData(LeftIds, RightIds)
			{
				Confirmed = Confirmed,
				Quality = Quality,
				Score = Score,
				AlignmentType = AlignmentType
			};
		}

		/// <summary>
		/// The shape of an alignment of so many left and right segments: one to one, one to many, many to one, many
		/// to many, or a segment on one side alone.
		/// </summary>
		public static AlignmentType TypeOf(int leftCount, int rightCount)
		{
			if (leftCount == 0)
			{
				return AlignmentType.UnalignedTarget;
			}
			if (rightCount == 0)
			{
				return AlignmentType.UnalignedSource;
			}
			if (leftCount == 1)
			{
				return rightCount == 1 ? AlignmentType.OneToOne : AlignmentType.OneToMany;
			}
			return rightCount == 1 ? AlignmentType.ManyToOne : AlignmentType.ManyToMany;
		}

		/// <summary>
		/// The quality band of a score: 70 and over high, 40 and over medium, any other low.
		/// </summary>
		public static AlignmentQuality QualityOf(int score)
		{
			if (score >= 70)
			{
				return AlignmentQuality.High;
			}
			return score >= 40 ? AlignmentQuality.Medium : AlignmentQuality.Low;
		}
	}
}
