// Stand-in for SegmentComparer.Structure.ComparisonResult (SegmentComparer library): the comparison of two versions
// of one segment, as units in reading order.
using System.Collections.Generic;

namespace SegmentComparer.Structure
{
	public class ComparisonResult
	{
		public string SegmentId { get; set; }

		public List<ComparisonUnit> ComparisonUnits { get; set; } = new List<ComparisonUnit>();
	}
}
