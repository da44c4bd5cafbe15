// Stand-in for SegmentComparer.Structure.ComparisonUnit (SegmentComparer library): consecutive sections that are in
// both versions, only in the first (removed) or only in the second (new).
using System.Collections.Generic;

namespace SegmentComparer.Structure
{
	public class ComparisonUnit
	{
		/// <summary>
		/// Each kind has two names, both in use: Identical/Common, Removed/OnlyInFirst, New/OnlyInSecond.
		/// </summary>
		public enum ComparisonType
		{
			Identical,
			Removed,
			New,
			Common = Identical,
			OnlyInFirst = Removed,
			OnlyInSecond = New
		}

		public ComparisonUnit(ComparisonType type)
		{
			Type = type;
		}

		public ComparisonType Type { get; set; }

		public List<Section> Sections { get; set; } = new List<Section>();
	}
}
