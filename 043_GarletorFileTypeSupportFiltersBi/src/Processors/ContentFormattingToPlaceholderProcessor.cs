using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Processors
{
    /// <summary>
    /// Processor replacing ContentFormatting tag pairs with Placeholder tags.
    /// </summary>
    internal class ContentFormattingToPlaceholderProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// Receives notification that a paragraph unit might require processing.
        /// </summary>
        /// <param name="paragraphUnit">The paragraph unit to process.</param>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Only the source paragraph is rewritten; the target is passed on unchanged.
            ProcessMarkupDataContainer(paragraphUnit.Source);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Processes given container.
        /// </summary>
        private void ProcessMarkupDataContainer(IAbstractMarkupDataContainer container)
        {
            int currentItemIndex = 0;
            while (currentItemIndex < container.Count)
            {
                var subItem = container[currentItemIndex];
                // After an unwrap the index is not advanced, because the former children now sit
                // at this index and are examined next, one by one.
                if (ProcessMarkupAsCfTagPair(subItem))
                {
                    continue;
                }

                // Any other container, such as a tag pair or segment holding formatting pairs, is
                // searched before the next item.
                if (subItem is IAbstractMarkupDataContainer subContainer)
                {
                    ProcessMarkupDataContainer(subContainer);
                }
                currentItemIndex++;
            }
        }

        /// <summary>
        /// Processes given item if it is a ContentFormatting tag pair.
        /// </summary>
        private bool ProcessMarkupAsCfTagPair(IAbstractMarkupData subItem)
        {
            if (subItem is ITagPair tagPair && tagPair.StartTagProperties.DisplayText == "cf")
            {
                // The pair is unwrapped only when every child is a placeholder. An empty pair also
                // passes this check, so it is removed with nothing to move out.
                if (tagPair.All(x => x is IPlaceholderTag))
                {
                    foreach (var placeholderTag in tagPair.OfType<IPlaceholderTag>())
                    {
                        CopyContentFormattingToPlaceholder(tagPair, placeholderTag);
                    }
                    // The children move to the pair's position before the pair is removed, so they
                    // take its place in the original order.
                    tagPair.MoveAllItemsTo(tagPair.Parent, tagPair.IndexInParent);
                    tagPair.RemoveFromParent();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies content formatting settings to Placeholder tag
        /// </summary>
        private void CopyContentFormattingToPlaceholder(ITagPair tagPair, IPlaceholderTag placeholder)
        {
            // Every metadata entry of the start tag is set on each placeholder, so a key the
            // placeholder already has is overwritten with the formatting value.
            foreach (var item in tagPair.StartTagProperties.MetaData)
            {
                placeholder.Properties.SetMetaData(item.Key, item.Value);
            }
        }
    }
}
