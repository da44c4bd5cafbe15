/*
 * Checks a paragraph unit's tags against a per-type rule table, pairing source and target tags by
 * TagId, and reacts to each violation according to the tag-issue setting. ProcessParagraphUnit
 * gathers the relevant tags of every segment pair through the injected visitor. It runs the
 * source-to-target rules, then the target-to-source rule, and finally passes the paragraph on to
 * Output. A violation either throws, or logs a warning and, under UseSourceSegmentContent,
 * overwrites the affected segment's target with copies of its source. InitializeSettings must run
 * before processing for configured values to apply; otherwise the defaults of a fresh
 * CommonSettings are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Processors
{
    internal class HandleActionByTagTypeProcessor : AbstractBilingualContentProcessor, ISettingsAware
    {
        /// <summary>
        /// _paragraphUnit and _replacedSegmentsIds hold per-paragraph state: both are reset at the
        /// start of ProcessParagraphUnit and read later by ReportMessage and
        /// ReplaceSourceWithTargetInSegment.
        /// </summary>
        private IParagraphUnit _paragraphUnit;
        private IList<SegmentId> _replacedSegmentsIds;
        /// <summary>
        /// Keyed by the tag's "TagType" metadata; a tag whose type is not a key here makes the
        /// indexer lookup in ProcessDifferencesBetweenSourceAndTarget throw KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<string, ActionVerifier> TagTypeActionDictionary;

        private readonly CommonSettings _settings;
        private readonly HandleActionByTagTypeVisitor _handleActionByTagTypeVisitor;

        static HandleActionByTagTypeProcessor()
        {
            // The first five types get three false flags; the remaining types differ from them
            // only by passing true as the second constructor argument.
            TagTypeActionDictionary = new Dictionary<string, ActionVerifier>
            {
                {"Footnote", new ActionVerifier(false, false, false)},
                {"Endnote", new ActionVerifier(false, false, false)},
                {"Shape", new ActionVerifier(false, false, false)},
                {"Group", new ActionVerifier(false, false, false)},
                {"SmartArt", new ActionVerifier(false, false, false)},
                {"Hyperlink", new ActionVerifier(false, true, false)},
                {"Bookmark", new ActionVerifier(false, true, false)},
                {"Comment", new ActionVerifier(false, true, false)},
                {"Field", new ActionVerifier(false, true, false)},
                {"Picture", new ActionVerifier(false, true, false)},
                {"ContentControl", new ActionVerifier(false, true, false)},
                { "HiddenOrNonTranslatableStyle", new ActionVerifier(false, true, false) }
            };
        }

        public HandleActionByTagTypeProcessor(HandleActionByTagTypeVisitor handleActionByTagTypeVisitor)
        {
            // Starts with default settings, which InitializeSettings may later overwrite from a
            // settings bundle.
            _settings = new CommonSettings();
            _handleActionByTagTypeVisitor = handleActionByTagTypeVisitor;
        }
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Reset for each paragraph, so a segment's target is replaced at most once within this
            // paragraph.
            _replacedSegmentsIds = new List<SegmentId>();

            _paragraphUnit = paragraphUnit;

            var sourceTags = new List<AbstractTagExtended>();
            var targetTags = new List<AbstractTagExtended>();
            IEnumerable<AbstractTagExtended> sourceSegmentTags, targetSegmentTags;

            // Tags from all segment pairs are pooled, so a tag that moved between segments of the
            // same paragraph still finds its counterpart by TagId.
            foreach (var segmentPair in paragraphUnit.SegmentPairs)
            {
                sourceSegmentTags = GetRelevantTagsWithTypeMetadata(segmentPair.Source);
                sourceTags.AddRange(sourceSegmentTags);

                targetSegmentTags = GetRelevantTagsWithTypeMetadata(segmentPair.Target);
                targetTags.AddRange(targetSegmentTags);
            }

            // Source tags are checked first for missing or cloned counterparts; then each target
            // tag is checked for having no source counterpart at all.
            var differencesBetweenSourceAndTargetInTags = CheckSourceAgainstTarget();
            ProcessDifferencesBetweenSourceAndTarget(sourceTags, targetTags, differencesBetweenSourceAndTargetInTags);

			var differencesBetweenTargetAndSourceInTags = CheckTargetAgainstSource();
            ProcessDifferencesBetweenSourceAndTarget(targetTags, sourceTags, differencesBetweenTargetAndSourceInTags);

			// The paragraph, possibly with replaced targets, is forwarded whether or not issues
			// were found, unless ReportMessage threw.
			Output.ProcessParagraphUnit(_paragraphUnit);
        }


        private IEnumerable<AbstractTagExtended> GetRelevantTagsWithTypeMetadata(ISegment segment)
        {
            return _handleActionByTagTypeVisitor.GetRelevantTagsWithTypeMetadata(segment);
        }

		/// <summary>
		/// Rules applied to each source tag together with the target tags that share its TagId.
		/// </summary>
		private List<Action<AbstractTagExtended, ICollection<AbstractTagExtended>, ActionVerifier>> CheckSourceAgainstTarget()
		{
			return new List<Action<AbstractTagExtended, ICollection<AbstractTagExtended>, ActionVerifier>>()
			{
				CheckIfTagsAreDeletedOrMovedToDifferentParagraph,
				CheckIfTagsAreCloned
			};
		}

		/// <summary>
		/// Rule applied to each target tag together with the source tags that share its TagId.
		/// </summary>
		private List<Action<AbstractTagExtended, ICollection<AbstractTagExtended>, ActionVerifier>> CheckTargetAgainstSource()
		{
			return new List<Action<AbstractTagExtended, ICollection<AbstractTagExtended>, ActionVerifier>>()
			{
				CheckIfTagsAreMovedToDifferentParagraph
			};
		}

        private void ProcessDifferencesBetweenSourceAndTarget(IEnumerable<AbstractTagExtended> testTags, IList<AbstractTagExtended> againstTags,
            IList<Action<AbstractTagExtended, ICollection<AbstractTagExtended>, ActionVerifier>> tagRules)
        {
            foreach (var tag in testTags)
            {
                var tagProperties = tag.TagProperties;
                var tagType = tagProperties.GetMetaData("TagType");
                var actionVerifyer = TagTypeActionDictionary[tagType];
                foreach (var action in tagRules)
                {
                    // The counterpart list is rebuilt for every rule, so GetInvalidClonedTags
                    // removing an item from it cannot change what the next rule sees.
                    var currentTags = againstTags.Where(x => x.TagProperties.TagId == tag.TagProperties.TagId).ToList();
                    action(tag, currentTags, actionVerifyer);
                }
            }
        }

        /// <summary>
        /// Zero counterparts means the source tag is absent from the target; it is reported as
        /// MissingTag only when the verifier allows neither deletion nor moving.
        /// </summary>
        private void CheckIfTagsAreDeletedOrMovedToDifferentParagraph(AbstractTagExtended currentTag, ICollection<AbstractTagExtended> tags, ActionVerifier verifier)
        {
            if (tags.Count == 0)
            {
                if (!verifier.CanBeDeleted && !verifier.CanBeMovedToDifferentParagraph)
                {
                    ReportMessage(currentTag, StringResources.MissingTag);
                }
            }
        }

        /// <summary>
        /// Example: a source tag with TagId 7 and three target tags with TagId 7 gives a count
        /// above one; if cloning is not allowed, each tag GetInvalidClonedTags keeps is reported as
        /// ExtraTag.
        /// </summary>
        private void CheckIfTagsAreCloned(AbstractTagExtended currentTag, ICollection<AbstractTagExtended> tags, ActionVerifier verifier)
        {
            if (tags.Count > 1)
            {
                if (!verifier.CanBeCloned)
                {
                    IEnumerable<AbstractTagExtended> invalidClonedTags = GetInvalidClonedTags(currentTag, tags);

                    foreach (var invalidClonedTag in invalidClonedTags)
                    {
                        ReportMessage(invalidClonedTag, StringResources.ExtraTag);
                    }
                }
            }
        }

        /// <summary>
        /// A target tag with no source counterpart in this paragraph is reported as ExtraTag unless
        /// the verifier allows moving to a different paragraph.
        /// </summary>
        private void CheckIfTagsAreMovedToDifferentParagraph(AbstractTagExtended currentTag, ICollection<AbstractTagExtended> tags, ActionVerifier verifier)
        {
            if (tags.Count == 0)
            {
                if (!verifier.CanBeMovedToDifferentParagraph)
                {
                    ReportMessage(currentTag, StringResources.ExtraTag);
                }
            }
        }

        private void ReportMessage(AbstractTagExtended currentTag, string message)
        {
            var usedMessageTextInSetting = GetSettingText();
            // The message template receives the tag content, the segment id and the
            // setting-dependent text as arguments 0, 1 and 2.
            var reportMessage = string.Format(message, currentTag.TagProperties.TagContent, currentTag.SegmentId, usedMessageTextInSetting);
            // StopProcessingFile throws before any warning is logged, ending processing of the
            // file; every other setting logs a warning and continues.
            switch (_settings.ProcessTagIssues)
            {
                case TagIssuesSettingValues.StopProcessingFile:
                    throw new FileTypeSupportException(reportMessage);
                default:
                    MessageReporter.ReportMessage(this, StringResources.MessageOrigin, ErrorLevel.Warning, reportMessage, null, null);

                    var segmentId = currentTag.SegmentId;

                    // The replaced-id list stops several issues in one segment from rebuilding its
                    // target repeatedly.
                    if (_settings.ProcessTagIssues == TagIssuesSettingValues.UseSourceSegmentContent &&
                        !_replacedSegmentsIds.Contains(segmentId))
                    {
                        ReplaceSourceWithTargetInSegment(segmentId);
                        _replacedSegmentsIds.Add(segmentId);
                    }

                    break;
            }
        }

        /// <summary>
        /// Mutates the caller's list by removing currentTag, then returns a lazy filter over it
        /// that the caller's foreach enumerates.
        /// </summary>
        private IEnumerable<AbstractTagExtended> GetInvalidClonedTags(AbstractTagExtended currentTag, ICollection<AbstractTagExtended> tags)
        {
            tags.Remove(currentTag);
            // Copies marked "GARLETOR:AutoCloned" with bool.TrueString ("True") are accepted as
            // legitimate clones.
            return tags.Where(t => t.TagProperties.GetMetaData("GARLETOR:AutoCloned") != bool.TrueString);
        }

        /// <summary>
        /// Any value other than UseSourceSegmentContent and ContinueWithErrors yields
        /// ProcessingStopped.
        /// </summary>
        private string GetSettingText()
        {
            if (_settings.ProcessTagIssues == TagIssuesSettingValues.UseSourceSegmentContent)
            {
                return StringResources.SourceContentUsed;
            }
            if (_settings.ProcessTagIssues == TagIssuesSettingValues.ContinueWithErrors)
            {
                return StringResources.ContinueProcessing;
            }
            return StringResources.ProcessingStopped;
        }

        /// <summary>
        /// Overwrites the target of the matching segment pair with clones of every source item;
        /// First throws InvalidOperationException if no pair in the current paragraph has this id.
        /// </summary>
        private void ReplaceSourceWithTargetInSegment(SegmentId segmentId)
        {
            ISegmentPair segmentPairInSegmentPairsCollection =
                _paragraphUnit.SegmentPairs.First(x => x.Properties.Id.Equals(segmentId));

            // Clearing first keeps the old target content from remaining alongside the copied
            // source.
            segmentPairInSegmentPairsCollection.Target.Clear();
            foreach (var sourceMarkupData in segmentPairInSegmentPairsCollection.Source)
            {
                segmentPairInSegmentPairsCollection.Target.Add((IAbstractMarkupData) sourceMarkupData.Clone());
            }
        }

        /// <summary>
        /// Leaves the defaults untouched when the bundle is null or has no group for
        /// configurationId.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }
    }
}
