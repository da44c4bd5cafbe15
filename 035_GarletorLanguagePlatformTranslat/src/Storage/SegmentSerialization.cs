/*
 * Save walks the segment's elements, joining the text runs and recording each tag at the current
 * text length, and Load uses those positions to cut the stored text back into runs with the tags
 * between them. WriteTags and ReadTags must keep the same field order. Elements that are neither
 * Text nor Tag are dropped by Save.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Writes a segment into its stored form and back: the text without its tags, and the tags
	/// with the character positions they stand at, in a small binary form (none when the segment
	/// has no tags).
	/// </summary>
	internal static class SegmentSerialization
	{
		private const byte Version = 1;

		public static void Save(Core.Segment segment, Segment storageSegment)
		{
			StringBuilder text = new StringBuilder();
			List<(int position, Tag tag)> tags = new List<(int, Tag)>();
			foreach (SegmentElement e in segment.Elements)
			{
				Text t = e as Text;
				if (t != null)
				{
					text.Append(t.Value);
					continue;
				}
				Tag tag = e as Tag;
				if (tag != null)
					tags.Add((text.Length, tag));
			}
			storageSegment.Text = text.ToString();
			// Null marks a tag-free segment, and ReadTags treats null and an empty array alike.
			storageSegment.SerializedTags = tags.Count == 0 ? null : WriteTags(tags);
		}

		public static Core.Segment Load(Segment storageSegment, CultureCode culture)
		{
			// A null culture falls back to the invariant culture.
			Core.Segment result = new Core.Segment(culture == null ? CultureInfo.InvariantCulture : (CultureInfo)culture);
			string text = storageSegment.Text ?? string.Empty;
			int pos = 0;
			foreach ((int position, Tag tag) in ReadTags(storageSegment.SerializedTags))
			{
				// Equal positions add no empty text, so adjacent tags stay adjacent; "Hithere"
				// with a tag at 2 loads as "Hi", tag, "there".
				if (position > pos)
					result.Add(text.Substring(pos, position - pos));
				result.Add(tag);
				pos = position;
			}
			// Adds the text after the last tag, or all the text when there are no tags.
			if (pos < text.Length)
				result.Add(text.Substring(pos));
			return result;
		}

		private static byte[] WriteTags(List<(int position, Tag tag)> tags)
		{
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8))
			{
				w.Write(Version);
				// The count comes first so that ReadTags knows how many entries follow.
				w.Write(tags.Count);
				foreach ((int position, Tag tag) in tags)
				{
					w.Write(position);
					w.Write((byte)tag.Type);
					w.Write(tag.Anchor);
					w.Write(tag.AlignmentAnchor);
					WriteString(w, tag.TagID);
					WriteString(w, tag.TextEquivalent);
					w.Write(tag.CanHide);
				}
				w.Flush();
				return ms.ToArray();
			}
		}

		private static IEnumerable<(int position, Tag tag)> ReadTags(byte[] data)
		{
			List<(int, Tag)> result = new List<(int, Tag)>();
			if (data == null || data.Length == 0)
				return result;
			using (BinaryReader r = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
			{
				byte version = r.ReadByte();
				// Data whose first byte differs from Version is rejected instead of being misread.
				if (version != Version)
					throw new LanguagePlatformException(ErrorCode.DAInvalidSegmentAfterDeserialization, "tag data version " + version);
				int count = r.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					int position = r.ReadInt32();
					TagType type = (TagType)r.ReadByte();
					int anchor = r.ReadInt32();
					int alignmentAnchor = r.ReadInt32();
					string id = ReadString(r);
					string textEquivalent = ReadString(r);
					bool canHide = r.ReadBoolean();
					result.Add((position, new Tag(type, id, anchor, alignmentAnchor, textEquivalent, canHide)));
				}
			}
			return result;
		}

		/// <summary>
		/// The bool prefix lets a null string read back as null rather than as an empty string.
		/// </summary>
		internal static void WriteString(BinaryWriter w, string s)
		{
			w.Write(s != null);
			if (s != null)
				w.Write(s);
		}

		internal static string ReadString(BinaryReader r)
		{
			return r.ReadBoolean() ? r.ReadString() : null;
		}
	}
}
