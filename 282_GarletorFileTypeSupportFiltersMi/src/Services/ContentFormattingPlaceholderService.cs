/*
 * Turns run-properties entities into placeholder tags, and later folds a matching start
 * placeholder, the content after it and the latest placeholder into a formatted tag pair.
 * CreatePlaceholderFrom appends each placeholder to the parser's current container. It also
 * remembers the placeholder here and as the formatting context's last formatting placeholder.
 * ConvertPlaceholdersToPairTags, called for an end or empty tag, uses that remembered placeholder
 * as the pair's end, so the end entity's placeholder must be created first. A successful
 * conversion returns the pair unplaced. InsertTagPairInCurrentContainerAndEnterIt then puts it at
 * the start placeholder's index and makes it the container for what follows.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    /// <summary>
    /// Carries a converted tag pair with the container index the start placeholder had, which is
    /// where InsertTagPairInCurrentContainerAndEnterIt later inserts the pair.
    /// </summary>
    internal struct PlaceholderToTagPairConversionResult
    {
        private readonly int _startTagIndex;
        private readonly Framework.BilingualApi.ITagPair _tagPair;

        public int StartTagIndex
        {
            get { return _startTagIndex; }
        }

        public Framework.BilingualApi.ITagPair TagPair
        {
            get { return _tagPair; }
        }

        public PlaceholderToTagPairConversionResult(
            int startTagIndex, Framework.BilingualApi.ITagPair tagPair)
        {
            _startTagIndex = startTagIndex;
            _tagPair = tagPair;
        }
    }

    internal class ContentFormattingPlaceholderService
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly FormattingProcessingContext _formattingContext;
        private readonly EntityScopeContext _scope;
        private readonly GarletorFrameworkService _framework;
        private readonly FormattingService _formattingService;
        private readonly ContentFormattingTagNameService _contentFormattingTagNameService;

        /// <summary>
        /// Most recent placeholder made by CreatePlaceholderFrom; ConvertPlaceholdersToPairTags
        /// uses it as the end placeholder of the pair it builds.
        /// </summary>
        private Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag _placeholder;

        public ContentFormattingPlaceholderService(
            DocxParserProcessingContext docxParserContext,
            FormattingProcessingContext formattingContext,
            EntityScopeContext scope,
            GarletorFrameworkService framework,
            FormattingService formattingService,
            ContentFormattingTagNameService contentFormattingTagNameService)
        {
            _docxParserContext = docxParserContext;
            _formattingContext = formattingContext;
            _scope = scope;
            _framework = framework;
            _formattingService = formattingService;
            _contentFormattingTagNameService = contentFormattingTagNameService;
        }

        public virtual Framework.BilingualApi.IPlaceholderTag CreatePlaceholderFrom(Entity entity)
        {
            var placeholderType = default(string);
            var displayText = default(string);

            // Only the text-run-properties entity yields a placeholder type; for any other entity
            // the type stays null and the method returns null without touching the container.
            if (entity.Name.Equals(_docxParserContext.CurrentContextConstantsContainer.TextRunPropertiesEntityName))
            {
                placeholderType = _contentFormattingTagNameService.CreateContentFormattingTagName(entity.EntityType);
                displayText = "cf";
            }

            if (string.IsNullOrWhiteSpace(placeholderType))
            {
                return null;
            }

            _placeholder = _framework.CreatePlaceholder(placeholderType);
            _placeholder.Properties.SegmentationHint = SegmentationHint.Undefined;
            _placeholder.Properties.DisplayText = displayText;
            // Stores the entity name under its entity type, e.g. key "StartTag" for a start tag,
            // which is the key MatchingStartTagPlaceholder reads back when pairing an end or empty
            // tag.
            _placeholder.Properties.SetMetaData(entity.EntityType.ToString(), entity.Name);
            _placeholder.Properties.SetMetaData("ParentTag", _scope.ParentScope.Name);
            _placeholder.Properties.SetMetaData("ContentFormattingTagPairTypeKey",
                                                bool.TrueString);

            _docxParserContext.CurrentContainer.Add(_placeholder);
            _formattingContext.LastFormattingPlaceholder = _placeholder;

            return _placeholder;
        }

        public virtual PlaceholderToTagPairConversionResult? ConvertPlaceholdersToPairTags(
            Entity entity, System.Predicate<Framework.BilingualApi.ITagPair> tagPairHasFormatting)
        {
            if (entity.EntityType != EntityType.EndTag && entity.EntityType != EntityType.EmptyTag)
            {
                return null;
            }

            // Takes the last placeholder whose StartTag or EmptyTag metadata matches the entity
            // name, so the nearest preceding match wins when several are open.
            var startTagPlaceholder =
                _docxParserContext.CurrentContainer.LastOrDefault(
                    item => MatchingStartTagPlaceholder(item, entity)) as
                Framework.BilingualApi.IPlaceholderTag;

            if (startTagPlaceholder == null)
            {
                return null;
            }

            // The end placeholder is whichever one CreatePlaceholderFrom made most recently, not
            // one looked up from the entity.
            var endTagPlaceholder = _placeholder;

            var startTagProperties =
                _framework.CreateStartTag(
                    _contentFormattingTagNameService.CreateContentFormattingTagName(
                        startTagPlaceholder.Properties.MetaData.ToList(), EntityType.StartTag));

            var endTagProperties =
                _framework.CreateEndTag(
                    _contentFormattingTagNameService.CreateContentFormattingTagName(
                        endTagPlaceholder.Properties.MetaData.ToList(), EntityType.EndTag));

            startTagProperties.SetMetadataCollectionWithAbstractTagMetadata(startTagPlaceholder);

            // Display text is the rStyle metadata when non-empty, otherwise the start
            // placeholder's own text, "cf" if it came from CreatePlaceholderFrom.
            var rStyle = startTagPlaceholder.Properties.GetMetaData("rStyle");

            var displayText =
                string.IsNullOrEmpty(rStyle)
                    ? startTagPlaceholder.Properties.DisplayText
                    : rStyle;

            startTagProperties.DisplayText = displayText;
            endTagProperties.DisplayText = displayText;

            startTagProperties.SegmentationHint = startTagPlaceholder.Properties.SegmentationHint;

            var tagPair = _framework.CreateTagPair(startTagProperties, endTagProperties);

            // Both tags may be hidden only when the start tag carries no rStyle metadata and the
            // start placeholder has no formatting the tag name service reports as non-displayable.
            SetCanHidePropertyToValue(tagPair,
                                      !tagPair.StartTagProperties.MetaDataContainsKey("rStyle") &&
                                      !_contentFormattingTagNameService.HasNonDisplayableFormattings(
                                          startTagPlaceholder.Properties.MetaData.ToList()));

            // Indexes are read before anything moves; e.g. start at 2 and end at 5 passes index 3
            // and count 3 to MoveItemsTo.
            var startTagPlaceholderIndex = startTagPlaceholder.IndexInParent;
            var endTagPlaceholderIndex = endTagPlaceholder.IndexInParent;

            _docxParserContext.CurrentContainer
                .MoveItemsTo(tagPair,
                             startTagPlaceholderIndex + 1,
                             endTagPlaceholderIndex - startTagPlaceholderIndex);

            startTagPlaceholder.RemoveFromParent();
            endTagPlaceholder.RemoveFromParent();

            // A pair without formatting is dissolved: its content goes back into the container at
            // the start placeholder's old index, the last formatting placeholder is cleared and no
            // result is returned.
            if (!tagPairHasFormatting(tagPair))
            {
                tagPair.MoveAllItemsTo(_docxParserContext.CurrentContainer, startTagPlaceholderIndex);
                _formattingContext.LastFormattingPlaceholder = null;
                return null;
            }

            AddFormatting(tagPair);
            return new PlaceholderToTagPairConversionResult(startTagPlaceholderIndex, tagPair);
        }

        public virtual void InsertTagPairInCurrentContainerAndEnterIt(
            int startTagIndex, Framework.BilingualApi.ITagPair tagPair)
        {
            // Entering the pair after inserting it makes it the current container, so the
            // following content is parsed into it.
            _docxParserContext.CurrentContainer.Insert(startTagIndex, tagPair);
            _docxParserContext.EnterCurrentContainer(tagPair);
            _formattingContext.LastFormattingPlaceholder = null;
        }

        private bool MatchingStartTagPlaceholder(
            Framework.BilingualApi.IAbstractMarkupData markup, Entity entity)
        {
            var placeholder = markup as Framework.BilingualApi.IPlaceholderTag;

            if (placeholder == null)
            {
                return false;
            }

            // A non-placeholder item never matches; a placeholder matches when its StartTag or its
            // EmptyTag metadata equals the entity name under an invariant, case-insensitive
            // comparison.
            return entity.Name.Equals(
                placeholder.Properties.GetMetaData(EntityType.StartTag.ToString()),
                System.StringComparison.InvariantCultureIgnoreCase) ||
                   entity.Name.Equals(
                       placeholder.Properties.GetMetaData(EntityType.EmptyTag.ToString()),
                       System.StringComparison.InvariantCultureIgnoreCase);
        }

        private void AddFormatting(Framework.BilingualApi.ITagPair tagPair)
        {
            // A new formatting object is put on the start tag before the formatting service adds
            // formatting to the pair.
            tagPair.StartTagProperties.Formatting = _framework.CreateFormatting();
            _formattingService.AddFormattingToTagPair(tagPair);
        }

        /// <summary>
        /// Sets one CanHide value on both start and end tag through the inline-tag properties
        /// interface, so the two tags of a pair always agree.
        /// </summary>
        private void SetCanHidePropertyToValue(
            Framework.BilingualApi.ITagPair tagPair, bool value)
        {
            ((IAbstractInlineTagProperties)tagPair.StartTagProperties).CanHide = value;
            ((IAbstractInlineTagProperties)tagPair.EndTagProperties).CanHide = value;
        }
    }
}
