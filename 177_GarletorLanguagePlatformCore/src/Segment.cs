using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// A segment in one language: a sequence of text runs and tags, and once tokenized, its tokens.
	/// </summary>
	[DataContract]
	public class Segment
	{
		private CultureInfo _culture;

		public Segment()
			: this(CultureInfo.InvariantCulture)
		{
		}

		public Segment(CultureInfo culture)
		{
			_culture = culture ?? CultureInfo.InvariantCulture;
			Elements = new List<SegmentElement>();
		}

		/// <summary>
		/// The segment's culture.
		/// </summary>
		public CultureInfo Culture
		{
			get { return _culture; }
			set { _culture = value ?? CultureInfo.InvariantCulture; }
		}

		[DataMember]
		public string CultureName
		{
			get { return _culture.Name; }
			set { _culture = string.IsNullOrEmpty(value) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(value); }
		}

		[DataMember]
		public List<SegmentElement> Elements { get; set; }

		/// <summary>
		/// The tokens, once the segment has been tokenized; null before.
		/// </summary>
		public List<Token> Tokens { get; set; }

		/// <summary>
		/// True when the segment holds no text other than white space and no tags.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				foreach (SegmentElement e in Elements)
				{
					Text t = e as Text;
					if (t == null || (t.Value != null && t.Value.Trim().Length > 0))
						return false;
				}
				return true;
			}
		}

		public bool HasTags
		{
			get { return Elements.OfType<Tag>().Any(); }
		}

		public bool HasPairedTags
		{
			get { return Elements.OfType<Tag>().Any(t => t.Type == TagType.Start); }
		}

		/// <summary>
		/// Appends text; it joins a text run at the end of the segment.
		/// </summary>
		public void Add(string text)
		{
			if (string.IsNullOrEmpty(text))
				return;
			Text last = Elements.Count > 0 ? Elements[Elements.Count - 1] as Text : null;
			if (last != null)
				last.Value += text;
			else
				Elements.Add(new Text(text));
			Tokens = null;
		}

		public void Add(SegmentElement element)
		{
			if (element == null)
				throw new ArgumentNullException(nameof(element));
			Text text = element as Text;
			if (text != null)
			{
				Add(text.Value);
				return;
			}
			Elements.Add(element);
			Tokens = null;
		}

		public void AddRange(IEnumerable<SegmentElement> elements)
		{
			foreach (SegmentElement e in elements)
				Add(e);
		}

		public void Clear()
		{
			Elements.Clear();
			Tokens = null;
		}

		/// <summary>
		/// Takes the tags out of the segment; its text runs are joined. The tokens go.
		/// </summary>
		public void DeleteTags()
		{
			List<SegmentElement> elements = Elements.Where(e => !(e is Tag)).ToList();
			Clear();
			AddRange(elements);
		}

		/// <summary>
		/// The number of tags, a tag pair counted once (by its start tag).
		/// </summary>
		public int GetTagCount()
		{
			return Elements.OfType<Tag>().Count(t => t.Type != TagType.End);
		}

		/// <summary>
		/// The text of the segment without its tags.
		/// </summary>
		public string ToPlain()
		{
			return ToPlain(false);
		}

		/// <summary>
		/// The text of the segment; with <paramref name="tagsAsSpace"/> each tag counts as a space,
		/// and text placeholders or locked content give their text equivalent.
		/// </summary>
		public string ToPlain(bool tagsAsSpace)
		{
			StringBuilder sb = new StringBuilder();
			foreach (SegmentElement e in Elements)
			{
				Text t = e as Text;
				if (t != null)
				{
					sb.Append(t.Value);
					continue;
				}
				Tag tag = e as Tag;
				if (tag != null && tagsAsSpace)
				{
					if ((tag.Type == TagType.TextPlaceholder || tag.Type == TagType.LockedContent) && tag.TextEquivalent != null)
						sb.Append(tag.TextEquivalent);
					else
						sb.Append(' ');
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The first tag of the type with the anchor, or null.
		/// </summary>
		public Tag FindTag(TagType type, int anchor)
		{
			return Elements.OfType<Tag>().FirstOrDefault(t => t.Type == type && t.Anchor == anchor);
		}

		/// <summary>
		/// Returns a deep copy, tokens included.
		/// </summary>
		public Segment Duplicate()
		{
			Segment result = new Segment(_culture);
			foreach (SegmentElement e in Elements)
				result.Elements.Add(e.Duplicate());
			if (Tokens != null)
				result.Tokens = Tokens.Select(t => (Token)t.Duplicate()).ToList();
			return result;
		}

		/// <summary>
		/// Checks that the segment is well formed: it is not empty, every tag has an anchor above 0 and
		/// an id, every start tag is closed by one end tag of its anchor, in order, and no anchor of a pair
		/// is used twice. Returns the first fault found, or <see cref="ErrorCode.OK"/>.
		/// </summary>
		public ErrorCode Validate()
		{
			if (IsEmpty)
				return ErrorCode.EmptySegment;
			HashSet<int> used = new HashSet<int>();
			Stack<int> open = new Stack<int>();
			foreach (Tag tag in Elements.OfType<Tag>())
			{
				if (tag.Anchor <= 0)
					return ErrorCode.TagInvalidTagAnchor;
				if (string.IsNullOrEmpty(tag.TagID))
					return ErrorCode.TagEmptyOrInvalidTagID;
				if (tag.Type == TagType.Start)
				{
					if (!used.Add(tag.Anchor))
						return ErrorCode.TagAnchorAlreadyUsed;
					open.Push(tag.Anchor);
				}
				else if (tag.Type == TagType.End)
				{
					if (!used.Contains(tag.Anchor))
						return ErrorCode.TagAnchorNotOpen;
					if (!open.Contains(tag.Anchor))
						return ErrorCode.TagAnchorAlreadyClosed;
					if (open.Peek() != tag.Anchor)
						return ErrorCode.TagAnchorNotClosed;
					open.Pop();
				}
			}
			return open.Count == 0 ? ErrorCode.OK : ErrorCode.TagAnchorNotClosed;
		}

		/// <summary>
		/// Checks that the tokens match the elements: each token's span lies in the segment, after the
		/// previous token's, a tag token's on its tag, a text token's on the very text it holds.
		/// </summary>
		public bool VerifyTokenSpans()
		{
			if (Tokens == null)
				return false;
			SegmentPosition last = null;
			foreach (Token token in Tokens)
			{
				SegmentRange span = token.Span;
				if (span?.From == null || span.Into == null || span.From.Index < 0 || span.From.Index >= Elements.Count)
					return false;
				if (last != null && span.From.CompareTo(last) <= 0)
					return false;
				SegmentElement element = Elements[span.From.Index];
				TagToken tagToken = token as TagToken;
				if (tagToken != null)
				{
					if (!ReferenceEquals(element, tagToken.Tag) && !Equals(element, tagToken.Tag))
						return false;
					last = span.From;
					continue;
				}
				Text text = element as Text;
				if (text == null || span.Into.Index != span.From.Index || span.From.Position < 0
					|| span.Into.Position >= (text.Value ?? string.Empty).Length
					|| !string.Equals(text.Value.Substring(span.From.Position, span.Length), token.Text, StringComparison.Ordinal))
					return false;
				last = span.Into;
			}
			return true;
		}

		/// <summary>
		/// A hash code over the text and tag kinds, ignoring tag ids and anchors.
		/// </summary>
		public int GetWeakHashCode()
		{
			int h = 17;
			foreach (SegmentElement e in Elements)
				h = unchecked(h * 31 + e.GetWeakHashCode());
			return h;
		}

		public override bool Equals(object obj)
		{
			Segment other = obj as Segment;
			if (other == null || other.Elements.Count != Elements.Count || !Equals(other._culture, _culture))
				return false;
			for (int i = 0; i < Elements.Count; i++)
			{
				if (!Elements[i].Equals(other.Elements[i]))
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			return GetWeakHashCode();
		}

		/// <summary>
		/// The text with tags written as their <see cref="Tag.ToString"/> form.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (SegmentElement e in Elements)
				sb.Append(e.ToString());
			return sb.ToString();
		}
	}
}
