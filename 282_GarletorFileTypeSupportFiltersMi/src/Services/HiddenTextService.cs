/*
 * Turns a paragraph's hidden-text markup into placeholders while keeping some formatting tag
 * pairs. A tag pair is kept if its "hidden" metadata is "False", or if its rStyle names a style
 * whose hidden property is not true; a kept pair is moved out whole and its formatting is rebuilt
 * from every tag pair currently being walked. Any other tag pair is dissolved: each of its
 * non-tag-pair children is wrapped in a shared dummy tag pair, given inherited metadata and
 * converted to a placeholder with the hidden-text skip reason. Results collect in a private
 * Paragraph and are then moved either into the parser context's paragraph or into the parent of
 * the tag pair passed in. A stack of clones of the tag pairs under traversal is shared state,
 * pushed and popped by the recursive calls in strict nesting order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class HiddenTextService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FormattingService _formattingService;
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ConvertTagPairTextToPlaceholderService _convertTagPairTextToPlaceholderService;
        private readonly StyleProcessingContext _styleContext;
        private readonly ContentFormattingTagNameService _contentFormattingTagNameService;
        /// <summary>
        /// Dummy wrapper rebuilt by each public entry point and reused for every item converted to
        /// a placeholder during that pass.
        /// </summary>
        private ITagPair _elementsContainer;
        /// <summary>
        /// Collects the output of a pass; it is cleared at the start and emptied into its
        /// destination at the end.
        /// </summary>
        private readonly Paragraph _paragraph;
        /// <summary>
        /// Clones of the tag pairs enclosing the item being processed, innermost on top, so
        /// enumeration runs from innermost to outermost.
        /// </summary>
        private readonly Stack<ITagPair> _formattingTagPairs;

        public HiddenTextService(DocxParserProcessingContext docxParserContext,
                                 StyleProcessingContext styleContext,
                                 GarletorFrameworkService garletorFrameworkService,
                                 FormattingService formattingService,
                                 ContentFormattingTagNameService contentFormattingTagNameService,
                                 ConvertTagPairTextToPlaceholderService convertTagPairTextToPlaceholderService)
        {
            _docxParserContext = docxParserContext;
            _styleContext = styleContext;
            _garletorFrameworkService = garletorFrameworkService;
            _formattingService = formattingService;
            _contentFormattingTagNameService = contentFormattingTagNameService;
            _convertTagPairTextToPlaceholderService = convertTagPairTextToPlaceholderService;
            _paragraph = new Paragraph();
            _formattingTagPairs = new Stack<ITagPair>();
        }

        public virtual void TreatHiddenText()
        {
            // When no tag pair in the context paragraph qualifies, the whole paragraph is cleared
            // instead of being split.
            if (IsOneParagraphInContextWithHiddenPropertySetOnFalse())
            {
                InitializeElementsContainerAndParagraph();
                SplitTranslatableTextOfHiddenTextForHiddenParagraph();
            }
            else
            {
                _docxParserContext.ClearParagraph();
            }
        }

        public virtual void TreatHiddenText(ITagPair hiddenTagPair)
        {
            // A null tag pair is ignored and no state is reset.
            if (hiddenTagPair == null)
            {
                return;
            }
            InitializeElementsContainerAndParagraph();
            SplitTranslatableTextOfHiddenTextForTagPair(hiddenTagPair);
        }

        private bool IsOneParagraphInContextWithHiddenPropertySetOnFalse()
        {
            var allTagPairFromParagraph = _docxParserContext.AllTagPairsFromParagraph();
            return allTagPairFromParagraph.Any(HiddenPropertyIsSetOnFalse);
        }

        /// <summary>
        /// The hidden check is an ordinal string comparison with "False", so "false" does not
        /// match; without it, an rStyle must name a style that has a hidden property whose value is
        /// not true. A pair with neither entry returns false.
        /// </summary>
        private bool HiddenPropertyIsSetOnFalse(ITagPair tagPair)
        {
            var tagProperties = tagPair.TagProperties;
            var value = tagProperties.GetMetaData("hidden");
            if (value != null && value == bool.FalseString)
            {
                return true;
            }
            var id = tagProperties.GetMetaData("rStyle");
            return id != null && _styleContext.StyleContainsHiddenProperty(id) && !_styleContext.StyleContainsHiddenPropertyWithTrueValue(id);
        }

        private void InitializeElementsContainerAndParagraph()
        {
            _elementsContainer = _garletorFrameworkService.CreateTagPair(_garletorFrameworkService.CreateStartTag("<dummy>"), _garletorFrameworkService.CreateEndTag("</dummy>"));
            _paragraph.Clear();
        }

        private void SplitTranslatableTextOfHiddenTextForTagPair(ITagPair item)
        {
            // An empty tag pair is left in place unchanged.
            if (item.Count == 0)
            {
                return;
            }
            // The parent is captured first because ProcessTagPair detaches the item from it.
            var parent = item.Parent;
            ProcessTagPair(item);
            _paragraph.MoveAllItemsTo(parent);
        }

        private void SplitTranslatableTextOfHiddenTextForHiddenParagraph()
        {
            // Element 0 is always read. Each branch detaches it: placeholders and generic data
            // directly, and tag pairs either by being moved or by being removed after their
            // children. So the loop advances and ends once the context paragraph is empty.
            while (_docxParserContext.ParagraphHasMarkup())
            {
                var markupData = _docxParserContext.ElementInParagraphAt<IAbstractMarkupData>(0);
                if (markupData is ITagPair)
                {
                    ProcessTagPair(markupData as ITagPair);
                    continue;
                }
                if (markupData is IPlaceholderTag)
                {
                    ProcessPlaceholder(markupData as IPlaceholderTag);
                    continue;
                }
                ProcessGenericMarkupData(markupData);
            }
            _docxParserContext.MoveAllItemsToParagraph(_paragraph);
        }

        private void ProcessPlaceholder(IPlaceholderTag item)
        {
            item.RemoveFromParent();
            _paragraph.Add(item);
        }

        private void ProcessTagPair(ITagPair tagPair)
        {
            // The clone is pushed before the check so this pair's metadata reaches
            // RecreateFormattingTag and CopyMetadataFromParent for itself and its descendants. The
            // Pop after either branch keeps the stack matched to the recursion depth.
            _formattingTagPairs.Push(tagPair.Clone() as ITagPair);
            var tagPairIsHidden = HiddenPropertyIsSetOnFalse(tagPair);
            if (tagPairIsHidden)
            {
                AddTagPairAndProcessTagPairChilds(tagPair);
            }
            else
            {
                ProcessAllChildren(tagPair);
            }
            _formattingTagPairs.Pop();
        }

        private void AddTagPairAndProcessTagPairChilds(ITagPair tagPair)
        {
            RecreateFormattingTag(tagPair);
            tagPair.RemoveFromParent();
            _paragraph.Add(tagPair);
            // Only children of the concrete TagPair type are revisited, from a snapshot list
            // because recursion detaches them. A qualifying child ends up at the top level of the
            // output after this pair, while non-tag-pair children stay inside this pair.
            foreach (var tagPairChild in tagPair.ToList().Where(e => e is TagPair))
            {
                ProcessTagPair(tagPairChild as ITagPair);
            }
        }

        private void RecreateFormattingTag(ITagPair tagPair)
        {
            // Starts from the pair's own start-tag metadata, then appends accepted entries from
            // the stack, innermost first, skipping entries equal to one already present. Example:
            // own {bold}, stack top {bold, color}, below it {size} gives bold, color, size.
            var metadataCollection = tagPair.StartTagProperties.MetaData.ToList();
            foreach (var meta in from formattingTagPair in _formattingTagPairs
                                 let list = formattingTagPair.TagProperties.MetaData
                                 from meta in list
                                 where IsMetaKeyAnAcceptedEntity(meta.Key) && !metadataCollection.Contains(meta)
                                 select meta)
            {
                metadataCollection.Add(meta);
            }
            // The start tag's content is renamed from the merged list before missing metadata is
            // filled and formatting is applied.
            tagPair.StartTagProperties.TagContent = _contentFormattingTagNameService.CreateContentFormattingTagName(metadataCollection, EntityType.StartTag);
            tagPair.SetMissingMetadataWithFirstEncounteredValues(metadataCollection);
            _formattingService.AddFormattingToTagPair(tagPair);
        }

        private void ProcessAllChildren(ITagPair tagPair)
        {
            // Snapshot list, because processing detaches children from tagPair while iterating.
            var children = tagPair.ToList();
            foreach (var markupData in children)
            {
                if (markupData is ITagPair)
                {
                    ProcessTagPair(markupData as ITagPair);
                    continue;
                }
                // The child is still attached here, so its Parent is tagPair.
                CopyMetadataFromParent(markupData.Parent as ITagPair);
                ProcessGenericMarkupData(markupData);
            }
            // The pair itself is dropped once emptied; its content survives only as placeholders
            // added to _paragraph.
            tagPair.RemoveFromParent();
        }

        private void ProcessGenericMarkupData(IAbstractMarkupData markupData)
        {
            markupData.RemoveFromParent();
            _elementsContainer.Add(markupData);
            ConvertAndAddElementContainerToParagraph();
        }

        private bool IsMetaKeyAnAcceptedEntity(string metaKey)
        {
            // && binds tighter than ||, so the key must be a known entity other than w:lang, or
            // any accepted formatting type key, which admits w:lang if it is listed there.
            return FormattingConstants.KnownEntities.Contains(metaKey) && metaKey != "w:lang" 
                   || FormattingConstants.AcceptedFormattingTypes.ContainsKey(metaKey);
        }

        private void CopyMetadataFromParent(ITagPair parent)
        {
            // The direct parent contributes all its known entities, w:lang included, unlike the
            // stack entries, which are filtered through IsMetaKeyAnAcceptedEntity.
            var result = parent.StartTagProperties.MetaData.Where(meta => FormattingConstants.KnownEntities.Contains(meta.Key));
            _elementsContainer.SetMetadataCollection(result);
            foreach (var tagPair in _formattingTagPairs)
            {
                var resultList = tagPair.TagProperties.MetaData.Where(meta => IsMetaKeyAnAcceptedEntity(meta.Key) && !_elementsContainer.TagProperties.MetaData.Contains(meta));
                _elementsContainer.SetMetadataCollection(resultList);
            }
        }

        private void ConvertAndAddElementContainerToParagraph()
        {
            // The single shared container is added, converted with the HiddenText reason, then
            // cleared so the next item starts empty.
            _paragraph.Add(_elementsContainer);
            _convertTagPairTextToPlaceholderService.ConvertTagPair(_elementsContainer, FormattingConstants.ReasonToSkipText.HiddenText);
            _elementsContainer.Clear();
        }
    }
}
