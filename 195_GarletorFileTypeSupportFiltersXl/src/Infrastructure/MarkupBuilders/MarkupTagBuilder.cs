/*
 * Builds tag markup into whichever container the shared ContainersContext marks as current.
 * StartTagPair and StartLockedTagPair add a pair, push the old container onto PreviousContainers
 * and make the pair current. EndTagPair fills in the end tag and switches back, so start and end
 * calls must be balanced. In a target paragraph, placeholders are cloned from matching source
 * placeholders when one is found, and tag pairs go through CloneTagPairMatchOrCreate.
 * ConvertPlaceholderToPairTagFrom turns two placeholders that are already in place into a pair
 * around the content between them.
 */
#region Usings

using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Tag;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.Universal;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
    internal class MarkupTagBuilder : BaseBuilder
    {
        #region Fields

        private readonly IDocumentItemFactory _documentItemFactory;
        private readonly IPropertiesFactory _propertiesFactory;
        private readonly PlaceholderHelper _placeholderHelper;
        private readonly XliffFormattingConverter _xliffFormattingConverter;
        /// <summary>
        /// Built with the same factories and formatting converter this builder uses, so pairs it
        /// clones or creates take properties from the same sources.
        /// </summary>
        private readonly CloneAndCreationHelper _cloneAndCreationHelper;
        private readonly TagContentHelper _tagContentHelper;

        #endregion

        #region Constructors

        public MarkupTagBuilder(IDocumentItemFactory documentItemFactory, 
            IPropertiesFactory propertiesFactory, ContainersContext containersContext, PropertiesContext propertiesContext)
            : base(containersContext, propertiesContext)
        {
            _documentItemFactory = documentItemFactory;
            _propertiesFactory = propertiesFactory;
            _placeholderHelper = new PlaceholderHelper();
            _xliffFormattingConverter = new XliffFormattingConverter();
            _cloneAndCreationHelper = new CloneAndCreationHelper(documentItemFactory, propertiesFactory, _xliffFormattingConverter);
            _tagContentHelper = new TagContentHelper();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Silently drops the tag when no container is current. The sub-element offsets are
        /// attached to the tag properties, so the placeholder records where sub flows sit.
        /// </summary>
        internal void AddPlaceholderTag(
            string displayText,
            string tagContent,
            SegmentationHint segmentationHint = SegmentationHint.Include,
            Dictionary<string, string> metadata = null)
        {
            if (ContainersContext.CurrentContainer == null)
            {
                return;
            }
            var tagProperties = _propertiesFactory.CreatePlaceholderTagProperties(tagContent);
            tagProperties.DisplayText = displayText;
            tagProperties.SegmentationHint = segmentationHint;
            _placeholderHelper.StoreSubElementLocationsAsMetadata(tagProperties, ContainersContext.SubElementOffsets);
            // Defaulting to an empty dictionary gives both the metadata store and the
            // source-placeholder lookup below a non-null argument.
            if (metadata == null)
            {
                metadata = new Dictionary<string, string>();
            }
            UniversalHelpers.StoreMetadataTo(metadata, tagProperties);
            var placeHolder =
                CloneMatchedPlaceHolderTagOtherwiseCreateIt(metadata,
                    () => _documentItemFactory.CreatePlaceholderTag(tagProperties));
            ContainersContext.CurrentContainer.Add(placeHolder);
        }

        /// <summary>
        /// In a source paragraph this always creates a new tag. In a target paragraph it searches
        /// the source for a placeholder matching the metadata and returns a clone, so the target
        /// tag mirrors the source. It creates a new tag only when no match is found. The factory is
        /// deferred so no tag is built when a clone is used.
        /// </summary>
        internal IPlaceholderTag CloneMatchedPlaceHolderTagOtherwiseCreateIt(
            Dictionary<string, string> metadata, Func<IPlaceholderTag> createPlaceholder)
        {
            if (!ContainersContext.CurrentParagraph.IsTarget)
                return createPlaceholder();
            var correspondingSourcePlaceholder =
                _placeholderHelper.FindCorrespondingPlaceholderInSource(metadata, ContainersContext);
            if (correspondingSourcePlaceholder != null)
                return (IPlaceholderTag) correspondingSourcePlaceholder.Clone();
            return createPlaceholder();
        }

        /// <summary>
        /// Treats the element at position as the start placeholder and the last element of the
        /// container as the end placeholder. The container is left unchanged if either slot yields
        /// no placeholder. For a five-element container with position 1, the end index is 4 and
        /// buffering starts at index 2. Both tags and the buffered elements are removed, and the
        /// new pair is appended at the end of the container.
        /// </summary>
        internal void ConvertPlaceholderToPairTagFrom(int position)
        {
            var endTagPosition = ContainersContext.CurrentContainer.Count - 1;
            var originalTag = _tagContentHelper.GetPlaceholderAt(position, ContainersContext.CurrentContainer);
            var endTag = _tagContentHelper.GetPlaceholderAt(endTagPosition, ContainersContext.CurrentContainer);
            if (originalTag == null || endTag == null)
                return;
            var elementsBetweenTags = _tagContentHelper.BufferElementsBetweenPositions(position + 1, endTagPosition, 
                ContainersContext.CurrentContainer);
            _tagContentHelper.RemoveFromParent(originalTag, endTag, elementsBetweenTags);
            var tagPair = _cloneAndCreationHelper.CreateTagPairFromPlaceholders(originalTag, endTag,
                elementsBetweenTags, ContainersContext);
            ContainersContext.CurrentContainer.Add(tagPair);
        }

        /// <summary>
        /// Locked pairs always use IncludeWithText, whatever the caller's context, and the pair
        /// becomes the current container through AddLockedTagPair.
        /// </summary>
        internal void StartLockedTagPair(string displayText, string startTagContent, Dictionary<string, string> metadata)
        {
            var tagPair = CreateTagPair(displayText, startTagContent, metadata,
                SegmentationHint.IncludeWithText);
            AddLockedTagPair(tagPair);
        }

        internal void StartTagPair(string displayText, string startTagContent, Dictionary<string, string> metadata, SegmentationHint segmentationHint = SegmentationHint.Include)
        {
            var tagPair = CreateTagPair(displayText, startTagContent, metadata, segmentationHint);
            SetTagPairAsCurrentContainer(tagPair);
        }

        /// <summary>
        /// The pair is added to the current container before that container is pushed, so after the
        /// matching pop the pair already sits in its parent.
        /// </summary>
        private void SetTagPairAsCurrentContainer(ITagPair item)
        {
            ContainersContext.CurrentContainer.Add(item);
            ContainersContext.PreviousContainers.Push(ContainersContext.CurrentContainer);
            ContainersContext.CurrentContainer = item;
        }

        /// <summary>
        /// Assumes the current container is the pair opened by the matching start call; the cast
        /// fails otherwise. The end tag reuses the start tag's display text.
        /// </summary>
        internal void EndTagPair(string endTagContent, Dictionary<string, string> metadata)
        {
            var item = (ITagPair)ContainersContext.CurrentContainer;
            item.EndTagProperties.TagContent = endTagContent;
            item.EndTagProperties.DisplayText = item.StartTagProperties.DisplayText;
            StoreMetadataTo(metadata, item.EndTagProperties);
            ContainersContext.SwitchToPreviousContainer(false);
        }

        /// <summary>
        /// Takes formatting from the metadata and copies any metadata onto the start tag. The end
        /// tag starts with empty content, which EndTagPair later fills in.
        /// </summary>
        internal ITagPair CreateTagPair(string displayText, string startTagContent, Dictionary<string, string> metadata,
            SegmentationHint segmentationHint)
        {
            var startTagProperties = _propertiesFactory.CreateStartTagProperties(startTagContent);
            startTagProperties.DisplayText = displayText;
            startTagProperties.SegmentationHint = segmentationHint;
            startTagProperties.Formatting = _xliffFormattingConverter.ExtractTagFormattingFromMetadata(metadata);
            if (metadata != null)
            {
                foreach (var keyValuePair in metadata)
                {
                    startTagProperties.SetMetaData(keyValuePair.Key, keyValuePair.Value);
                }
            }
            var endTagProperties = _propertiesFactory.CreateEndTagProperties(string.Empty);
            return _cloneAndCreationHelper.CloneTagPairMatchOrCreate(startTagProperties, endTagProperties, ContainersContext);
        }

        /// <summary>
        /// Appends a "segment" information context with isSubTag set to "True" plus all the given
        /// metadata. Because it is appended, the primary context at index 0 stays first. The
        /// metadata must not be null.
        /// </summary>
        internal void StoreSubFlowStartTag(Dictionary<string, string> metadata)
        {
            var contextInfo = _propertiesFactory.CreateContextInfo("segment");
            contextInfo.Purpose = ContextPurpose.Information;
            contextInfo.SetMetaData("isSubTag", Convert.ToString(true));
            foreach (var keyValuePair in metadata)
            {
                contextInfo.SetMetaData(keyValuePair.Key, keyValuePair.Value);
            }
            ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
        }

        /// <summary>
        /// Wraps the pair in structure-locked content. The locked content goes into the parent, but
        /// the pair inside it becomes current, so switching back returns straight to the parent.
        /// </summary>
        internal void AddLockedTagPair(ITagPair tagPair)
        {
            var lockedContentProperties = _propertiesFactory.CreateLockedContentProperties(LockTypeFlags.Structure);
            var lockedContent = _documentItemFactory.CreateLockedContent(lockedContentProperties);
            lockedContent.Content.Add(tagPair);
            ContainersContext.CurrentContainer.Add(lockedContent);
            ContainersContext.PreviousContainers.Push(ContainersContext.CurrentContainer);
            ContainersContext.CurrentContainer = (ITagPair)lockedContent.Content[0];
        }

        /// <summary>
        /// A null dictionary is a no-op.
        /// </summary>
        private void StoreMetadataTo(Dictionary<string, string> metadata, IMetaDataContainer tagInfo)
        {
            if (metadata == null)
            {
                return;
            }
            foreach (var keyValuePair in metadata)
            {
                tagInfo.SetMetaData(keyValuePair.Key, keyValuePair.Value);
            }
        }

        #endregion
    }
}
