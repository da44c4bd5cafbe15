/*
 * Represents an inline tag with its kind, id, pair anchor, alignment anchor, text equivalent and
 * hide flag. Equals compares all of these except the hide flag. The weak hash keeps only the kind
 * and the text equivalent, so the same tag from different documents hashes alike. ToString writes
 * a compact markup form that starts with the anchor.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// A tag in a segment. Start and end tags of a pair share their anchor; the alignment anchor
	/// ties a source tag to its target counterpart.
	/// </summary>
	[DataContract]
	public class Tag : SegmentElement
	{
		public Tag()
		{
		}

		/// <summary>
		/// Gives a tag with alignment anchor 0, no text equivalent and CanHide false.
		/// </summary>
		public Tag(TagType type, string tagId, int anchor)
			: this(type, tagId, anchor, 0, null)
		{
		}

		public Tag(TagType type, string tagId, int anchor, int alignmentAnchor, string textEquivalent)
			: this(type, tagId, anchor, alignmentAnchor, textEquivalent, false)
		{
		}

		public Tag(TagType type, string tagId, int anchor, int alignmentAnchor, string textEquivalent, bool canHide)
		{
			Type = type;
			TagID = tagId;
			Anchor = anchor;
			AlignmentAnchor = alignmentAnchor;
			TextEquivalent = textEquivalent;
			CanHide = canHide;
		}

		/// <summary>
		/// Duplicate uses this copy constructor. The strings are shared, but they are immutable, so
		/// the copy stands on its own.
		/// </summary>
		public Tag(Tag other)
			: this(other.Type, other.TagID, other.Anchor, other.AlignmentAnchor, other.TextEquivalent, other.CanHide)
		{
		}

		[DataMember]
		public TagType Type { get; set; }

		[DataMember]
		public string TagID { get; set; }

		[DataMember]
		public int Anchor { get; set; }

		[DataMember]
		public int AlignmentAnchor { get; set; }

		[DataMember]
		public string TextEquivalent { get; set; }

		[DataMember]
		public bool CanHide { get; set; }

		public override SegmentElement Duplicate()
		{
			return new Tag(this);
		}

		public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor)
		{
			visitor.VisitTag(this);
		}

		public override int GetWeakHashCode()
		{
			// Tag ids and anchors differ between documents; only the kind and text equivalent count.
			return ((int)Type * 397) ^ (TextEquivalent == null ? 0 : TextEquivalent.GetHashCode());
		}

		public override bool Equals(object obj)
		{
			Tag other = obj as Tag;
			return other != null && other.Type == Type && other.Anchor == Anchor
				&& other.AlignmentAnchor == AlignmentAnchor
				&& string.Equals(other.TagID, TagID, StringComparison.Ordinal)
				&& string.Equals(other.TextEquivalent, TextEquivalent, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			// Mixes the weak hash with Anchor only. Tags that differ just in TagID or
			// AlignmentAnchor share a hash, and Equals still tells them apart.
			return (GetWeakHashCode() * 31) ^ Anchor;
		}

		public override string ToString()
		{
			string anchor = Anchor.ToString(CultureInfo.InvariantCulture);
			// Paired and unmatched kinds print alike. A Start tag with anchor 3 and id 7 gives <3
			// id=7>, and an End tag with anchor 3 gives </3>.
			switch (Type)
			{
				case TagType.Start:
				case TagType.UnmatchedStart:
					return "<" + anchor + " id=" + TagID + ">";
				case TagType.End:
				case TagType.UnmatchedEnd:
					return "</" + anchor + ">";
				case TagType.TextPlaceholder:
					return "<" + anchor + " id=" + TagID + " text-equiv=\"" + TextEquivalent + "\"/>";
				case TagType.LockedContent:
					return "<" + anchor + " id=" + TagID + " locked=\"" + TextEquivalent + "\"/>";
				// Any other tag type prints self-closing, without its text equivalent.
				default:
					return "<" + anchor + " id=" + TagID + "/>";
			}
		}
	}
}
