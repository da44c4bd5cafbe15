/*
 * Copies tag markup and locked content from a source segment onto a translated segment.
 * ApplyParagraphTags walks the target tree once through ApplyTags: each tag pair and placeholder
 * takes cloned properties from the first tag with the same id, found by FindTag in
 * SegmentToSearchIn and then ParagraphContent. Each locked content is replaced by a clone of the
 * locked content at the same position in SegmentToSearchIn. What finds no match goes into
 * UnmatchedItems, and RemoveUnmatchedContent, called after, takes it out of the tree.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Bilingual
{
    /// <summary>
    /// Gives the tags of a translated segment the markup of the tags with the same ids in the segment to search in
    /// (else in the paragraph), and puts in place of its locked content a copy of the locked content in the same place. What
    /// finds no match is kept in UnmatchedItems, for RemoveUnmatchedContent.
    /// </summary>
    public class MarkupDataTagApplier
    {
        public IParagraph ParagraphContent { get; set; }

        public ISegment SegmentToSearchIn { get; set; }

        public List<IAbstractMarkupData> UnmatchedItems { get; } = new List<IAbstractMarkupData>();

        /// <summary>
        /// True when every tag and locked content of <paramref name="targetSegment"/> found its match.
        /// </summary>
        public bool ApplyParagraphTags(ISegment targetSegment)
        {
            UnmatchedItems.Clear();
            // Locked contents come only from the segment to search in, never the paragraph, in
            // tree order, because they are matched by position and not by id.
            var lockedContents = SearchItems().OfType<ILockedContent>().ToList();
            var lockedIndex = 0;
            // lockedIndex is passed by ref so that the position carries on through nested tag
            // pairs. For example, with three locked contents in the target and two here, the first
            // two are replaced and the third is unmatched.
            ApplyTags(targetSegment, lockedContents, ref lockedIndex);
            return UnmatchedItems.Count == 0;
        }

        /// <summary>
        /// Takes the unmatched items out of their segment; an unmatched tag pair leaves its content in its place.
        /// </summary>
        public void RemoveUnmatchedContent()
        {
            foreach (var item in UnmatchedItems)
            {
                var parent = item.Parent;
                // An item with no parent has no segment to be taken out of, so it is skipped.
                if (parent == null)
                {
                    continue;
                }

                if (item is ITagPair tagPair)
                {
                    // The pair's children go in just after the pair before it is removed, so its
                    // text stays where it was.
                    tagPair.MoveAllItemsTo(parent, tagPair.IndexInParent + 1);
                }
                item.RemoveFromParent();
            }

            // Cleared so that a second call removes nothing twice.
            UnmatchedItems.Clear();
        }

        private void ApplyTags(IAbstractMarkupDataContainer container, List<ILockedContent> lockedContents, ref int lockedIndex)
        {
            // A snapshot, because the locked content case removes and inserts items in this same
            // container during the loop.
            foreach (var item in container.ToList())
            {
                switch (item)
                {
                    // This case and the locked content case come before the general container
                    // case, so their items are handled by their own branch.
                    case ITagPair tagPair:
                        var matchingTagPair = FindTag<ITagPair>(tagPair.TagProperties.TagId);
                        if (matchingTagPair != null)
                        {
                            // The properties are cloned so that the target and source tags don't
                            // share one properties object.
                            tagPair.StartTagProperties = (IStartTagProperties)matchingTagPair.StartTagProperties.Clone();
                            tagPair.EndTagProperties = (IEndTagProperties)matchingTagPair.EndTagProperties.Clone();
                        }
                        else
                        {
                            UnmatchedItems.Add(tagPair);
                        }
                        // The pair's content is searched whether or not the pair matched, so the
                        // tags inside it are still matched.
                        ApplyTags(tagPair, lockedContents, ref lockedIndex);
                        break;
                    case IPlaceholderTag placeholder:
                        var matchingPlaceholder = FindTag<IPlaceholderTag>(placeholder.TagProperties.TagId);
                        if (matchingPlaceholder != null)
                        {
                            placeholder.Properties = (IPlaceholderTagProperties)matchingPlaceholder.Properties.Clone();
                        }
                        else
                        {
                            UnmatchedItems.Add(placeholder);
                        }
                        break;
                    case ILockedContent lockedContent:
                        if (lockedIndex < lockedContents.Count)
                        {
                            var index = lockedContent.IndexInParent;
                            // The old item is removed and the clone inserted at its index, so the
                            // position in the container is kept.
                            lockedContent.RemoveFromParent();
                            container.Insert(index, (ILockedContent)lockedContents[lockedIndex++].Clone());
                        }
                        else
                        {
                            UnmatchedItems.Add(lockedContent);
                        }
                        break;
                    case IAbstractMarkupDataContainer markupContainer:
                        ApplyTags(markupContainer, lockedContents, ref lockedIndex);
                        break;
                }
            }
        }

        private T FindTag<T>(TagId tagId) where T : class, IAbstractTag
        {
            // The first tag with the id wins. A tag in the segment to search in wins over one in
            // the paragraph, and null means neither has it.
            return SearchItems().OfType<T>().FirstOrDefault(tag => tag.TagProperties.TagId == tagId)
                ?? ParagraphItems().OfType<T>().FirstOrDefault(tag => tag.TagProperties.TagId == tagId);
        }

        private IEnumerable<IAbstractMarkupData> SearchItems()
        {
            // With no segment set this is empty, so no locked content matches.
            return SegmentToSearchIn?.AllSubItems ?? Enumerable.Empty<IAbstractMarkupData>();
        }

        private IEnumerable<IAbstractMarkupData> ParagraphItems()
        {
            return ParagraphContent?.AllSubItems ?? Enumerable.Empty<IAbstractMarkupData>();
        }
    }
}
