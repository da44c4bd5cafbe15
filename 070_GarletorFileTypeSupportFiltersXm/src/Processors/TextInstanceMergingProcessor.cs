using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Processors
{
    /// <summary>
    /// The character data handler of sax can return a character data in parts based on the textbuffer size of the sax reader.
    /// This cda data then goes in the itext. The xml filter (TM converter) takes the data and adds it to the xml document.
    /// In the xml document the text is split in itext objects.
    /// The filterdocument dissolves this data in smaller itext objects. This item can be seen the 'real' data in the xml file.
    /// This processor merges the itext objects of the same paragraph to one itext object.
    /// </summary>
    public class TextInstanceMergingProcessor : AbstractBilingualContentProcessor
    {
        #region AbstractBilingualContentProcessor overrides

        #region ProcessParagraphUnit

        /// <summary>
        /// Only the source is merged. The target is passed on unchanged.
        /// </summary>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            MergeITexts(paragraphUnit.Source);
            Output.ProcessParagraphUnit(paragraphUnit);
        }

        private void MergeITexts(IAbstractMarkupDataContainer container)
        {
            var textToRemove = new List<IAbstractMarkupData>();
            IText itextToMergeInto = null;
            var numberOfITexts = 0;
            var mergedITextContent = new StringBuilder();
            foreach (var item in container)
            {
                HandleItem(item, ref itextToMergeInto, ref numberOfITexts, mergedITextContent, textToRemove);
            }

            // Ends the last run in the container, because no non-text item follows to close it.
            if (itextToMergeInto != null && numberOfITexts > 1)
            {
                itextToMergeInto.Properties.Text = mergedITextContent.ToString();
            }

            // Removal happens after the loop because the container cannot be changed while it is
            // being enumerated.
            foreach (var itemToBeRemoved in textToRemove)
            {
                container.Remove(itemToBeRemoved);
            }
        }

        private void HandleItem(IAbstractMarkupData item, ref IText itextToMergeInto, ref int numberOfITexts,
            StringBuilder mergedITextContent, List<IAbstractMarkupData> itemsToRemove)
        {
            var asIText = item as IText;
            if (asIText != null)
            {
                // A single text stays untouched. Its text is rewritten only when at least two were
                // merged.
                if (itextToMergeInto == null)
                {
                    itextToMergeInto = asIText;
                    numberOfITexts = 1;
                    mergedITextContent.Append(asIText.Properties.Text);
                }
                else
                {
                    mergedITextContent.Append(asIText.Properties.Text);
                    numberOfITexts++;
                    itemsToRemove.Add(asIText);
                }
            }
            else
            {
                // Closes the current run before handling nested content. Runs never span a tag
                // boundary.
                if (itextToMergeInto != null)
                {
                    if (numberOfITexts > 1)
                        itextToMergeInto.Properties.Text = mergedITextContent.ToString();
                    mergedITextContent.Clear();
                    itextToMergeInto = null;
                    numberOfITexts = 0;
                }
                var asMarkupDataContainer = item as IAbstractMarkupDataContainer;
                if (asMarkupDataContainer != null)
                {
                    MergeITexts(asMarkupDataContainer);
                    return;
                }
                var asLockedContent = item as ILockedContent;
                if (asLockedContent != null)
                {
                    // Locked content is not itself a container, so its inner Content is merged
                    // separately.
                    MergeITexts(asLockedContent.Content);
                    return;
                }
            }
        }

        #endregion

        #endregion
    }
}
