/*
 * Strips tags from both segments of a unit. Each segment is rebuilt without the tags that the
 * DeleteTagsAction flags select, and a placeholder or locked content leaves its non-empty text
 * equivalent in its place.
 */
using System.Linq;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Removes the tags from both segments of a unit; placeholders and locked content leave their
	/// text equivalent.
	/// </summary>
	[DataContract]
	public class EditActionDeleteTags : EditAction
	{
		public EditActionDeleteTags()
		{
			DeleteTagsAction = DeleteTagsAction.DeleteAll;
		}

		/// <summary>
		/// Which kinds of tags are deleted; all of them unless set.
		/// </summary>
		[DataMember]
		public DeleteTagsAction DeleteTagsAction { get; set; }

		public override bool Apply(TranslationUnit tu)
		{
			bool a = DeleteTags(tu.SourceSegment);
			bool b = DeleteTags(tu.TargetSegment);
			// Both segments are processed before the results are combined, because a || between
			// the calls would skip the target once the source had changed.
			return a || b;
		}

		private bool DeleteTags(Segment segment)
		{
			if (segment == null || !segment.HasTags)
				return false;
			// The elements are copied first because the segment is cleared and refilled from this
			// list.
			var elements = segment.Elements.ToList();
			if (!elements.OfType<Tag>().Any(IsDeleted))
				return false;
			segment.Clear();
			foreach (SegmentElement e in elements)
			{
				Tag tag = e as Tag;
				if (tag == null || !IsDeleted(tag))
					segment.Add(e);
				else if ((tag.Type == TagType.TextPlaceholder || tag.Type == TagType.LockedContent) && !string.IsNullOrEmpty(tag.TextEquivalent))
					segment.Add(tag.TextEquivalent);
			}
			return true;
		}

		/// <summary>
		/// Each tag kind is tested against one flag. Placeholders and locked content use
		/// DeleteTextPlaceholders, standalone tags use DeleteStandaloneTags, and every other kind
		/// uses DeletePairedTags.
		/// </summary>
		private bool IsDeleted(Tag tag)
		{
			switch (tag.Type)
			{
				case TagType.TextPlaceholder:
				case TagType.LockedContent:
					return (DeleteTagsAction & DeleteTagsAction.DeleteTextPlaceholders) != 0;
				case TagType.Standalone:
					return (DeleteTagsAction & DeleteTagsAction.DeleteStandaloneTags) != 0;
				default:
					return (DeleteTagsAction & DeleteTagsAction.DeletePairedTags) != 0;
			}
		}
	}
}
