/*
 * Walks the source and target of each paragraph unit and replaces every placeholder or tag pair
 * that carries the original-content metadata with plain text, recursing into nested containers and
 * into locked content. A tag pair becomes its start text, its children and its end text, in that
 * order, and the children are looked at again in turn, so tags nested inside the pair are turned
 * back too.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent
{
    /// <summary>
    /// Turns the tags that the embedded content processor made back into the text they were made of, before the
    /// native file is written.
    /// </summary>
    public class RegexEmbeddedBilingualGenerator : AbstractBilingualContentProcessor
    {
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Either side may be null; Restore then does nothing.
            Restore(paragraphUnit.Source);
            Restore(paragraphUnit.Target);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void Restore(IAbstractMarkupDataContainer container)
        {
            if (container == null)
            {
                return;
            }
            for (var index = 0; index < container.Count; index++)
            {
                var item = container[index];
                // The placeholder is replaced by a text item holding the text it was made from.
                if (item is IPlaceholderTag placeholder && placeholder.Properties.MetaDataContainsKey(EmbeddedContentMatcher.OriginalContentKey))
                {
                    container[index] = CreateText(placeholder.Properties.GetMetaData(EmbeddedContentMatcher.OriginalContentKey));
                    continue;
                }
                if (item is ITagPair tagPair && tagPair.StartTagProperties.MetaDataContainsKey(EmbeddedContentMatcher.OriginalContentKey))
                {
                    // When the end tag has no such metadata, its tag content is used as the end
                    // text.
                    var endText = tagPair.EndTagProperties.GetMetaData(EmbeddedContentMatcher.OriginalContentKey) ?? tagPair.EndTagProperties.TagContent;
                    var children = tagPair.ToList();
                    tagPair.Clear();
                    container.RemoveAt(index);
                    container.Insert(index, CreateText(tagPair.StartTagProperties.GetMetaData(EmbeddedContentMatcher.OriginalContentKey)));
                    foreach (var child in children)
                    {
                        // Trace: with [A, pair(X, Y), B] and the pair at index 1, the start text
                        // goes to 1, X to 2, Y to 3 and the end text to 4; index then drops by 2
                        // to 1, and the loop's step makes X, at 2, the next item looked at.
                        container.Insert(++index, child);
                    }
                    container.Insert(index + 1, CreateText(endText));
                    // The content is looked at again: it may hold tags of its own.
                    index -= children.Count;
                    continue;
                }
                // Other containers and locked content are searched for tags at any depth.
                if (item is IAbstractMarkupDataContainer subContainer)
                {
                    Restore(subContainer);
                }
                else if (item is ILockedContent lockedContent)
                {
                    Restore(lockedContent.Content);
                }
            }
        }

        private IText CreateText(string text)
        {
            return ItemFactory.CreateText(ItemFactory.PropertiesFactory.CreateTextProperties(text));
        }
    }
}
