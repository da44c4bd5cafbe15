/*
 * Turns emoji placeholder tags back into text in a paragraph's source and target before passing
 * the paragraph on. FindAllEmojiPlaceholders first collects every tag flagged with GARLETOR:Emoji
 * metadata, searching through locked content and nested containers. Only after that are the tags
 * replaced: each one gets a text item holding its TextEquivalent, and then the tag is removed.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Processors.Emoji
{
    public class EmojiWriterProcessor : AbstractBilingualContentProcessor
    {
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Collecting the tags before changing anything keeps the inserts and removals out of
            // the recursive walk.
            var allEmojiPlaceholders = FindAllEmojiPlaceholders(paragraphUnit);
            foreach (var emojiPlaceholder in allEmojiPlaceholders)
            {
                // restore emoji as text
                var restoredEmoji = emojiPlaceholder.Properties.TextEquivalent;
                var text = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(restoredEmoji));
                // Inserting at the tag's index pushes the tag one place later, so removing it
                // leaves the new text exactly where the tag was. The new text is not merged with
                // neighbouring text items.
                emojiPlaceholder.Parent.Insert(emojiPlaceholder.IndexInParent, text);

                // remove placeholder
                emojiPlaceholder.RemoveFromParent();
            }

            base.ProcessParagraphUnit(paragraphUnit);
        }

        private List<IPlaceholderTag> FindAllEmojiPlaceholders(IParagraphUnit paragraphUnit)
        {
            var result = new List<IPlaceholderTag>();
            Process(paragraphUnit.Source, result);
            Process(paragraphUnit.Target, result);

            return result;
        }

        /// <summary>
        /// Unflagged placeholders and plain text are skipped; only locked content and containers
        /// are searched further.
        /// </summary>
        private void Process(IEnumerable<IAbstractMarkupData> container, List<IPlaceholderTag> result)
        {
            foreach (IAbstractMarkupData abstractMarkupData in container)
            {
                if (abstractMarkupData is IPlaceholderTag placeholderTag)
                {
                    if (placeholderTag.Properties.GetMetaData("GARLETOR:Emoji") == bool.TrueString)
                    {
                        result.Add(placeholderTag);
                    }
                }
                else if (abstractMarkupData is ILockedContent lockedContent)
                {
                    Process(lockedContent.Content, result);
                }
                else if (abstractMarkupData is IAbstractMarkupDataContainer markupContainer)
                {
                    Process(markupContainer, result);
                }
            }
        }
    }
}
