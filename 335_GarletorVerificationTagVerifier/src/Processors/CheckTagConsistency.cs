/*
 * Compares tag IDs between a source and a target segment and reports, at error level, IDs found
 * only in the source, IDs found only in the target, and IDs that repeat within one segment.
 * SetTagIds walks each segment recursively to fill a set, and Process takes the difference of the
 * two sets. Every message goes through the virtual AddFtsMessage, which a subclass overrides to
 * change the reporter name.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
namespace Garletor.Verification.TagVerifier.Processors
{
    internal class CheckTagConsistency : ITagVerifierProcessors
    {
        public void Process(ITagVerifierMessageReporter messageReporter, Settings settings, ISegment sourceSegment, ISegment targetSegment)
        {
            HashSet<string> sourceTagIds = new HashSet<string>();
            HashSet<string> targetTagIds = new HashSet<string>();

            // A segment is itself an enumerable of markup items, so it is passed both as the items
            // to walk and as the segment that duplicate messages point to.
            SetTagIds(messageReporter, sourceSegment, sourceTagIds, sourceSegment);
            SetTagIds(messageReporter, targetSegment, targetTagIds, targetSegment);

            var deletedTagIds = new List<string>();
            // Removing each source ID from the target set leaves only target-only IDs behind.
            // Example: with source {1, 2} and target {2, 3}, 1 cannot be removed and is recorded
            // as deleted, 2 is removed, and 3 remains to be reported as added.
            foreach (var sourceTagId in sourceTagIds)
            {
                if (!targetTagIds.Remove(sourceTagId))
                {
                    deletedTagIds.Add(sourceTagId);
                }
            }

            foreach (var deletedTagId in deletedTagIds)
            {
                var errorMsg = string.Format(StringResources.TagDeleted, deletedTagId);
                // Deleted and added messages are both attached to the target segment.
                AddFtsMessage(errorMsg, ErrorLevel.Error, targetSegment, messageReporter);
            }

            foreach (var addedTagId in targetTagIds)
            {
                var msgErr = string.Format(StringResources.TagAdded, addedTagId);
                AddFtsMessage(msgErr, ErrorLevel.Error, targetSegment, messageReporter);
            }
        }

        /// <summary>
        /// Adds the ID of every placeholder and tag pair under parent to tagIds, and reports a
        /// duplicate whenever Add returns false for an ID already present. Locked content and other
        /// containers add no ID themselves but are searched for nested tags; text and other items
        /// are skipped.
        /// </summary>
        private void SetTagIds(ITagVerifierMessageReporter messageReporter, IEnumerable<IAbstractMarkupData> parent, HashSet<string> tagIds, ISegment currentSegment)
        {
            if (tagIds == null)
            {
                throw new ArgumentNullException("tagIds");
            }

            foreach (var item in parent)
            {
                IPlaceholderTag placeholderTag = item as IPlaceholderTag;
                if (placeholderTag != null)
                {
                    if (!tagIds.Add(placeholderTag.Properties.TagId.Id))
                    {
                        string errorMsg = string.Format(StringResources.DuplicatedTag, placeholderTag.Properties.TagId.Id);
                        AddFtsMessage(errorMsg, ErrorLevel.Error, currentSegment, messageReporter);
                    }
                }
                else
                {
                    ILockedContent lockedContent = item as ILockedContent;
                    if (lockedContent != null)
                    {
                        SetTagIds(messageReporter, lockedContent.Content, tagIds, currentSegment);
                    }
                    else
                    {
                        ITagPair tagPair = item as ITagPair;
                        if (tagPair != null)
                        {
                            if (!tagIds.Add(tagPair.TagProperties.TagId.Id))
                            {
                                string errorMsg = string.Format(StringResources.DuplicatedTag, tagPair.TagProperties.TagId.Id);
                                AddFtsMessage(errorMsg, ErrorLevel.Error, currentSegment, messageReporter);
                            }

                            // The pair's own ID is recorded before its children are walked, so
                            // nested tags are collected too.
                            SetTagIds(messageReporter, tagPair, tagIds, currentSegment);
                        }
                        else
                        {
                            IAbstractMarkupDataContainer items = item as IAbstractMarkupDataContainer;
                            if (items != null)
                            {
                                SetTagIds(messageReporter, items, tagIds, currentSegment);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add a generic FTS message
        /// </summary>
        /// <param name="message">Message to add.</param>
        /// <param name="errorLevel">Message error level</param>
        /// <param name="segment">Segment in the FTS documnet.</param>
        /// <param name="reporter">FTS message reporter</param>
        protected virtual void AddFtsMessage(string message, ErrorLevel errorLevel, ISegment segment, ITagVerifierMessageReporter reporter)
        {
            // The message points at offset zero of the segment's start.
            var start = new TextLocation(new Location(segment, true), 0);
            reporter.ReportMessage(this, StringResources.TagVerifier_Name, errorLevel, message, start, start);
        }
    }
}
