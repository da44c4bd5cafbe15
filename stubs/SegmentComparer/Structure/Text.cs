// Stand-in for SegmentComparer.Structure.Text (SegmentComparer library): a run of plain text.
namespace SegmentComparer.Structure
{
	public class Text : Section
	{
		public string Value { get; set; }

		public override string ToString() => Value;
	}
}
