/*
 * Applies paragraph tags to a target segment through MarkupDataTagApplier, which searches in the
 * source segment. ApplyTags creates a new applier on each call and keeps it in a field so that
 * RemoveUnmatchedTags can read its unmatched items. When tag application reports failure, locked
 * content is taken off the unmatched list and the applier removes what remains.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;


namespace Garletor.TranslationStudio.Editor.AIAssistant.Bilingual
{
    public class TargetSegmentTagApplier
    {
        private MarkupDataTagApplier _tagMatcher;

        public void ApplyTags(ISegment sourceSegment, ISegment targetSegment, IParagraph paragraphContent)
        {
            if (sourceSegment == null || targetSegment == null)
            {
                throw new ArgumentNullException("Segment cannot be null");
            }

            _tagMatcher = new MarkupDataTagApplier
            {
                ParagraphContent = paragraphContent,
                SegmentToSearchIn = sourceSegment
            };

            if (!_tagMatcher.ApplyParagraphTags(targetSegment))
            {
                RemoveUnmatchedTags();
            }
        }

        private void RemoveUnmatchedTags()
        {
            if (_tagMatcher == null || _tagMatcher.UnmatchedItems.Count == 0)
            {
                return;
            }

            // Locked content is gathered in a separate list first, so the unmatched collection is
            // not changed while it is being enumerated. Taking it off that list leaves it out of
            // what RemoveUnmatchedContent receives.
            List<IAbstractMarkupData> removedItems = new List<IAbstractMarkupData>();

            foreach (IAbstractMarkupData item in _tagMatcher.UnmatchedItems)
            {
                if (item is ILockedContent content)
                {
                    removedItems.Add(content);
                }
            }

            foreach (IAbstractMarkupData removedItem in removedItems)
            {
                _tagMatcher.UnmatchedItems.Remove(removedItem);
            }

            _tagMatcher.RemoveUnmatchedContent();
        }
    }
}
