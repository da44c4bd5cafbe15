/*
 * Compares the relevant tags of each paragraph unit's source and target and reports differences as
 * warnings. The visitor gives one list per side, each tag tagged with the segment it sits in, or
 * with the two segments it sits between. Source tags with no equivalent in the target are reported
 * as missing. Extra equivalents of a source tag are reported as extra tags. Target tags with no
 * equivalent in the source are also reported as extra. The paragraph unit is then passed on
 * through the base processor.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Processors
{
	/// <summary>
	/// Holds a tag together with its type text and its location. NextSegmentId is set only through
	/// the four-argument constructor, which is used for tags between two segments.
	/// </summary>
	internal class AbstractTagExtended
	{
		public IAbstractTag Tag { get; }
		public string TagType { get; }
		public string SegmentId { get; }
		public string NextSegmentId { get; }

		public AbstractTagExtended(IAbstractTag tag, string tagType, string segmentId)
		{
			Tag = tag;
			TagType = tagType;
			SegmentId = segmentId;
		}

		public AbstractTagExtended(IAbstractTag tag, string tagType, string segmentId, string nextSegmentId)
		{
			Tag = tag;
			TagType = tagType;
			SegmentId = segmentId;
			NextSegmentId = nextSegmentId;
		}

		/// <summary>
		/// Equality looks only at the tag id and SegmentId. TagType and NextSegmentId are ignored.
		/// List.Remove in CheckIfTagsAreCloned relies on this comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is AbstractTagExtended))
			{
				return false;
			}

			var tag = (AbstractTagExtended) obj;

			return Tag.TagProperties.TagId == tag.Tag.TagProperties.TagId && SegmentId == tag.SegmentId;
		}

		public override int GetHashCode()
		{
			// The hash combines the same two fields that Equals compares, so objects that are
			// equal always get equal hashes.
			return Tag.TagProperties.TagId.GetHashCode() ^ SegmentId.GetHashCode();
		}
	}

	internal class TagVerificationProcessor : AbstractBilingualContentProcessor
	{
		private readonly ITagVerificationVisitor _tagVerificationVisitor;

		public TagVerificationProcessor(ITagVerificationVisitor tagVerificationVisitor)
		{
			_tagVerificationVisitor = tagVerificationVisitor;
		}

		/// <summary>
		/// Both directions are checked because a lookup from the source finds missing tags, while a
		/// lookup from the target is needed to find target tags that have no source counterpart.
		/// </summary>
		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			var sourceTags = _tagVerificationVisitor.GetRelevantTags(paragraphUnit.Source);
			var targetTags = _tagVerificationVisitor.GetRelevantTags(paragraphUnit.Target);

			ProcessDifferencesBetweenSourceAndTarget(sourceTags, targetTags);
			ProcessDifferencesBetweenTargetAndSource(targetTags, sourceTags);

			base.ProcessParagraphUnit(paragraphUnit);
		}

		private void ProcessDifferencesBetweenSourceAndTarget(List<AbstractTagExtended> sourceTags,
			List<AbstractTagExtended> targetTags)
		{
			foreach (var sourceTag in sourceTags)
			{
				// GetEquivalentTags returns a new list on every call. The removal in
				// CheckIfTagsAreCloned therefore does not change targetTags.
				var tags = GetEquivalentTags(targetTags, sourceTag);

				CheckIfTagsAreMissing(sourceTag, tags);
				CheckIfTagsAreCloned(sourceTag, tags);
			}
		}

		private void ProcessDifferencesBetweenTargetAndSource(List<AbstractTagExtended> targetTags,
			List<AbstractTagExtended> sourceTags)
		{
			foreach (var targetTag in targetTags)
			{
				var tags = GetEquivalentTags(sourceTags, targetTag);

				CheckIfTagsAreAdded(targetTag, tags);
			}
		}

		private static List<AbstractTagExtended> GetEquivalentTags(List<AbstractTagExtended> againstTags,
			AbstractTagExtended tag)
		{
			return againstTags.Where(againstTag => IsEquivalentTagInSegment(againstTag, tag)).ToList();
		}

		/// <summary>
		/// This match is stricter than Equals. It needs the same SegmentId, the same NextSegmentId
		/// and equal TagProperties.
		/// </summary>
		private static bool IsEquivalentTagInSegment(AbstractTagExtended firstTag, AbstractTagExtended secondTag)
		{
			return firstTag.SegmentId == secondTag.SegmentId && firstTag.NextSegmentId == secondTag.NextSegmentId
			       && Equals(firstTag.Tag.TagProperties, secondTag.Tag.TagProperties);
		}

		/// <summary>
		/// One entry equal to the current tag is removed, and any entries left are reported as
		/// extra. For example, 3 equivalents give 1 removed and 2 reported. If no entry is equal,
		/// every equivalent is reported.
		/// </summary>
		private void CheckIfTagsAreCloned(AbstractTagExtended currentTag, List<AbstractTagExtended> tags)
		{
			tags.Remove(currentTag);

			foreach (var clonedTag in tags)
			{
				ReportMessage(clonedTag, StringResources.ExtraTagMessage);
			}
		}

		private void CheckIfTagsAreMissing(AbstractTagExtended currentTag, List<AbstractTagExtended> tags)
		{
			if (tags.Count == 0)
			{
				ReportMessage(currentTag, StringResources.MissingTagMessage);
			}
		}

		private void CheckIfTagsAreAdded(AbstractTagExtended currentTag, List<AbstractTagExtended> tags)
		{
			if (tags.Count == 0)
			{
				ReportMessage(currentTag, StringResources.ExtraTagMessage);
			}
		}

		/// <summary>
		/// The message template gets the tag type as {0} and the location as {1}. It is always
		/// reported at warning level.
		/// </summary>
		private void ReportMessage(AbstractTagExtended tag, string tagMessage)
		{
			var tagIdRange = GetTagIdRange(tag);
			var message = string.Format(CultureInfo.InvariantCulture, tagMessage, tag.TagType, tagIdRange);

			MessageReporter.ReportMessage(this, StringResources.MessageOrigin, ErrorLevel.Warning, message, null, null);
		}

		/// <summary>
		/// A tag between segments "4" and "5" yields "4 - 5". A tag inside a segment yields just
		/// its segment id.
		/// </summary>
		private static string GetTagIdRange(AbstractTagExtended tag)
		{
			if (!string.IsNullOrEmpty(tag.NextSegmentId))
			{
				return tag.SegmentId + " - " + tag.NextSegmentId;
			}

			return tag.SegmentId;
		}
	}
}
