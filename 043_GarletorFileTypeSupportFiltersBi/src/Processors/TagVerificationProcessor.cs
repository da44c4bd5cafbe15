/*
 * Checks each paragraph unit before passing it on. A shared visitor collects the tags of source
 * and target, and the two sets are compared by tag id. A source tag with no target match is
 * reported missing, each surplus target copy of a source tag is reported extra, and a target tag
 * absent from the source is also reported extra. Reports on tags of type "element" become
 * warnings; for any other type the report throws, which stops processing at the first difference.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Processors
{
    /// <summary>
    /// Processor contains tag verification logic.
    /// </summary>
    internal class TagVerificationProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// One visitor serves every paragraph. GetRelevantTags clears its tag list after each call,
        /// but its previous-segment ids carry over from one paragraph to the next.
        /// </summary>
        private readonly TagVerificationVisitor _tagVerificationVisitor;

        public TagVerificationProcessor()
        {
            _tagVerificationVisitor = new TagVerificationVisitor();
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var sourceTags = _tagVerificationVisitor.GetRelevantTags(paragraphUnit.Source);
            var targetTags = _tagVerificationVisitor.GetRelevantTags(paragraphUnit.Target);
            // The source-to-target pass finds missing and cloned tags; the target-to-source pass
            // finds tags added only in the target.
            ProcessDifferencesBetweenSourceAndTarget(sourceTags, targetTags);
            ProcessDifferencesBetweenTargetAndSource(targetTags, sourceTags);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void ProcessDifferencesBetweenSourceAndTarget(List<AbstractTagExtended> sourceTags, List<AbstractTagExtended> targetTags)
        {
            foreach (var currentTag in sourceTags)
            {
                var tags = GetEquivalentTags(targetTags, currentTag);

                CheckIfTagsAreMissing(currentTag, tags);

                CheckIfTagsAreCloned(currentTag, tags);
            }
        }

        private void ProcessDifferencesBetweenTargetAndSource(List<AbstractTagExtended> targetTags, List<AbstractTagExtended> sourceTags)
        {
            foreach (var currentTag in targetTags)
            {
                var tags = GetEquivalentTags(sourceTags, currentTag);

                CheckIfTagsAreAdded(currentTag, tags);
            }
        }

        private static List<AbstractTagExtended> GetEquivalentTags(List<AbstractTagExtended> againstTags, AbstractTagExtended tag)
        {
            // Matches on tag id alone, whatever segment the tag sits in, and returns a new list,
            // so later removals do not touch the caller's list.
            return (from x in againstTags where x.Tag.TagProperties.TagId == tag.Tag.TagProperties.TagId select x).ToList();
        }

        private void CheckIfTagsAreCloned(AbstractTagExtended currentTag, List<AbstractTagExtended> tags)
        {
            // Remove uses AbstractTagExtended.Equals, so only one target tag with the same id and
            // segment is taken out, and the rest count as clones. Example: source tag id 5 in
            // segment 2, target copies of id 5 in segments 2 and 3; the copy in segment 3 is
            // reported extra. A single target copy in a different segment is also reported extra,
            // not missing.
            tags.Remove(currentTag);
            foreach (AbstractTagExtended tag in tags)
            {
                ReportMessage(tag, Messages.ExtraTagMessage);
            }
        }

        private void CheckIfTagsAreMissing(AbstractTagExtended currentTag, List<AbstractTagExtended> tags)
        {
            if (tags.Count == 0)
            {
                ReportMessage(currentTag, Messages.MissingTagMessage);
            }
        }

        private void CheckIfTagsAreAdded(AbstractTagExtended currentTag, List<AbstractTagExtended> tags)
        {
            if (tags.Count == 0)
            {
                ReportMessage(currentTag, Messages.ExtraTagMessage);
            }
        }

        private void ReportMessage(AbstractTagExtended tag, string tagMessage)
        {
            var segmentIdRange = GetTagIdRange(tag);
            // The message template receives the tag type as argument 0 and the segment id range as
            // argument 1.
            var message = string.Format(CultureInfo.InvariantCulture, tagMessage, tag.TagType, segmentIdRange);

            // Only "element" tags are downgraded to warnings; every other type raises an exception
            // here.
            if (tag.TagType != "element")
            {
                throw new FileTypeSupportException(message);
            }

            MessageReporter.ReportMessage(this, Messages.MessageOrigin, Framework.NativeApi.ErrorLevel.Warning, message, null, null);
        }

        private string GetTagIdRange(AbstractTagExtended tag)
        {
            if (!string.IsNullOrEmpty(tag.NextSegmentId))
            {
                // A tag between segments 4 and 5 yields "4 - 5".
                return tag.SegmentId + " - " + tag.NextSegmentId;
            }

            return tag.SegmentId;
        }
    }
}
