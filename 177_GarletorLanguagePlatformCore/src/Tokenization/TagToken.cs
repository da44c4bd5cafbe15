/*
 * Wraps a segment tag so it can stand among the tokens. The token's text is the tag's text
 * equivalent. Equality, both hashes and ToString all defer to the wrapped tag.
 */
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// A token that stands for a tag of the segment.
	/// </summary>
	[DataContract]
	public class TagToken : Token
	{
		public TagToken()
		{
		}

		public TagToken(Tag tag)
			: base(tag?.TextEquivalent)
		{
			Tag = tag;
		}

		[DataMember]
		public Tag Tag { get; set; }

		public override TokenType Type => TokenType.Tag;

		public override bool IsPlaceable => true;

		public override bool IsSubstitutable => true;

		public override SegmentElement Duplicate()
		{
			// Copies the tag through its copy constructor so the duplicate does not share it. The
			// current Text is carried over, since it may have been set apart from the tag's text
			// equivalent.
			return CopySpanTo(new TagToken(Tag == null ? null : new Tag(Tag)) { Text = Text });
		}

		public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor)
		{
			visitor.VisitTagToken(this);
		}

		public override int GetWeakHashCode()
		{
			return Tag == null ? 0 : Tag.GetWeakHashCode();
		}

		public override bool Equals(object obj)
		{
			TagToken other = obj as TagToken;
			return other != null && Equals(other.Tag, Tag);
		}

		public override int GetHashCode()
		{
			return Tag == null ? 0 : Tag.GetHashCode();
		}

		public override string ToString()
		{
			return Tag == null ? string.Empty : Tag.ToString();
		}
	}
}
