// Stand-in for SegmentComparer.Structure.Section (SegmentComparer library): a piece of a segment, text or tag.
namespace SegmentComparer.Structure
{
	public abstract class Section
	{
	}
}
