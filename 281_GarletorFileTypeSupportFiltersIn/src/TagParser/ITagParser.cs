/*
 * Steps through INX markup with Next, exposing the current tag id, type, text and tag flag. It
 * also reports whether the position is inside document metadata or the page index, and SkipToTag
 * moves on to a given tag.
 */
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.TagParser
{
	public interface ITagParser
	{
		bool IsInDocumentMetaData { get; }
		bool IsInPageIndex { get; }
		TagType ResultType { get; }
		bool IsTag { get; }
		TagsEnum TagID { get; }
		string ParsedText { get; }
		TagInfo CopyCurrentTag();
		byte Progress();
		bool Next();
		void SkipToTag(TagsEnum tag);
		void SetStyleManager(StyleManager styleManager);
	}
}
