using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;

namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
	/// <summary>
	/// One tag or text run of a story or spread, kept after the tag parser has moved on.
	/// </summary>
	public class XmlPart
	{
		/// <summary>
		/// Copies the parser's current tag or text and its type.
		/// </summary>
		public XmlPart(ITagParser tagParser)
		{
			Tag = tagParser.CopyCurrentTag();
			Type = tagParser.ResultType;
		}

		/// <summary>
		/// A part made by the filter itself, e.g. a style range opened again around a cross-reference.
		/// </summary>
		public XmlPart(TagsEnum tagId, string text, TagType type)
		{
			Tag = new TagInfo { TagID = tagId, Text = text };
			Type = type;
		}

		public TagInfo Tag { get; private set; }

		public TagType Type { get; private set; }
	}
}
