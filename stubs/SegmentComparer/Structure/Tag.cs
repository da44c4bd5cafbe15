// Stand-in for SegmentComparer.Structure.Tag (SegmentComparer library): a tag of a segment.
namespace SegmentComparer.Structure
{
	public class Tag : Section
	{
		public enum TagType
		{
			TagOpen,
			TagClose,
			TagPlaceholder,
			TextPlaceholder,
			Other
		}

		public string Id { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// What the tag shows, such as its markup.
		/// </summary>
		public string Text { get; set; }

		public TagType Type { get; set; }

		public override string ToString() => Text ?? Name;
	}
}
