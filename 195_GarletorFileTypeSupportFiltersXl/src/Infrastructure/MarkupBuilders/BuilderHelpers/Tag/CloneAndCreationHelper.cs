using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Tag
{
    /// <summary>
    /// Holds the factories and the formatting converter that tag pair creation needs.
    /// </summary>
    internal class CloneAndCreationHelper
    {
        private readonly IDocumentItemFactory _documentItemFactory;
        private readonly IPropertiesFactory _propertiesFactory;
        private readonly XliffFormattingConverter _xliffFormattingConverter;

        public CloneAndCreationHelper(IDocumentItemFactory documentItemFactory, IPropertiesFactory propertiesFactory, XliffFormattingConverter xliffFormattingConverter)
        {
            _documentItemFactory = documentItemFactory;
            _propertiesFactory = propertiesFactory;
            _xliffFormattingConverter = xliffFormattingConverter;
        }

        /// <summary>
        /// Builds a tag pair from a start placeholder, an end placeholder and the elements between
        /// them. Both tag property objects start from the placeholder's tag content, display text
        /// and metadata. Only the start tag also gets the placeholder's segmentation hint and the
        /// formatting read from its metadata. The buffered elements are then added to the pair in
        /// list order.
        /// </summary>
        internal ITagPair CreateTagPairFromPlaceholders(IPlaceholderTag startTagPlaceholder, IPlaceholderTag endTagPlaceholder, List<IAbstractMarkupData> bufferElementsInBetween, ContainersContext containersContext)
        {

            var startTagInfo = _propertiesFactory.CreateStartTagProperties(startTagPlaceholder.TagProperties.TagContent);
            startTagInfo.SegmentationHint = startTagPlaceholder.Properties.SegmentationHint;
            startTagInfo.Formatting = _xliffFormattingConverter.ExtractTagFormattingFromMetadata(startTagPlaceholder.Properties.MetaData);
            // Metadata is copied key by key onto the new properties, so a key that is already set
            // is overwritten.
            CopyTagInfoFromPlaceholderTag(startTagInfo, startTagPlaceholder);
            var endTagInfo = _propertiesFactory.CreateEndTagProperties(endTagPlaceholder.TagProperties.TagContent);
            CopyTagInfoFromPlaceholderTag(endTagInfo, endTagPlaceholder);
            var tagPair = CloneTagPairMatchOrCreate(startTagInfo, endTagInfo, containersContext);
            bufferElementsInBetween.ForEach(tagPair.Add);
            return tagPair;
        }

        /// <summary>
        /// Returns a new tag pair from the factory in three cases: the current paragraph is a
        /// source paragraph, the start tag has no id in its metadata, or no source tag pair
        /// matches. Only a target paragraph with a matching source pair gets a clone of that pair.
        /// CurrentParagraph and CurrentParagraphUnit must be set in the context.
        /// </summary>
        internal ITagPair CloneTagPairMatchOrCreate(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties, ContainersContext containersContext)
        {
            if (!containersContext.CurrentParagraph.IsTarget)
                return _documentItemFactory.CreateTagPair(startTagProperties, endTagProperties);

            var tagId = GetIdFromMetadata(startTagProperties);
            if (string.IsNullOrEmpty(tagId))
                return _documentItemFactory.CreateTagPair(startTagProperties, endTagProperties);

            var metadata = new MetadataWrapper(startTagProperties);
            var localName = metadata.LocalName();
            // The match needs both the id and the local name to be equal to the source pair's
            // values, ignoring case.
            var tagPairInSource = FindTagPairInSourceByIdAndLocalName(tagId, localName, containersContext);
            if (tagPairInSource != null)
            {
                var cloned = (ITagPair)tagPairInSource.Clone();
                // The clone is emptied of its children, so only the source pair's tags are reused.
                // Its metadata is then replaced completely by the metadata built from the
                // placeholders.
                cloned.Clear();
                OverwriteMetadata(startTagProperties, cloned.StartTagProperties);
                OverwriteMetadata(endTagProperties, cloned.EndTagProperties);
                return cloned;
            }
            return _documentItemFactory.CreateTagPair(startTagProperties, endTagProperties);
        }

        private void CopyTagInfoFromPlaceholderTag(IAbstractBasicTagProperties tagInfo, IPlaceholderTag placeholderTag)
        {
            tagInfo.DisplayText = placeholderTag.TagProperties.DisplayText;
            CopyMetadataOverTo(tagInfo, placeholderTag.TagProperties);
        }

        /// <summary>
        /// Parameter order is (target, source), the reverse of OverwriteMetadata. Keys that are
        /// already on the target and absent from the source are kept.
        /// </summary>
        private void CopyMetadataOverTo(IMetaDataContainer target, IMetaDataContainer source)
        {
            foreach (var metaData in source.MetaData)
            {
                target.SetMetaData(metaData.Key, metaData.Value);
            }
        }

        private string GetIdFromMetadata(IMetaDataContainer metadataContainer)
        {
            return new MetadataWrapper(metadataContainer).Id();
        }
        
        /// <summary>
        /// Searches the current unit's source sub-items and the content of any locked content, and
        /// returns the first tag pair whose id and local name both match, ignoring case. Returns
        /// null when nothing matches.
        /// </summary>
        private IAbstractMarkupData FindTagPairInSourceByIdAndLocalName(string id, string localName, ContainersContext context)
        {
            var tagPairsInSource = context.CurrentParagraphUnit.Source.AllSubItems;
            return GetAllItems(tagPairsInSource).Select(item => new { item, itemIsTagPair = item is ITagPair })
                                     .Select(a => new { a, metadata = a.itemIsTagPair ? new MetadataWrapper(((ITagPair)a.item).TagProperties) : null })
                                     .Where(a => a.a.itemIsTagPair && a.metadata.Id().Equals(id, StringComparison.OrdinalIgnoreCase) && a.metadata.LocalName().Equals(localName, StringComparison.OrdinalIgnoreCase))
                                     .Select(a => a.a.item)
                                     .FirstOrDefault();
        }

        /// <summary>
        /// Flattens the items depth-first, recursing into nested locked content. Each locked
        /// content item comes before its own content. For example, the items [A, L(B, C), D] give
        /// A, L, B, C, D.
        /// </summary>
        private IEnumerable<IAbstractMarkupData> GetAllItems(IEnumerable<IAbstractMarkupData> allItems)
        {
            var list = new List<IAbstractMarkupData>();
            foreach (var item in allItems)
            {
                list.Add(item);
                if (item is ILockedContent)
                {
                    list.AddRange(GetAllItems(((ILockedContent)item).Content));
                }
            }
            return list;
        }

        /// <summary>
        /// Parameter order is (source, target). The target is cleared first, so it ends up with
        /// exactly the source's metadata keys.
        /// </summary>
        private void OverwriteMetadata(IMetaDataContainer source, IMetaDataContainer target)
        {
            target.ClearMetaData();
            foreach (var metaData in source.MetaData)
            {
                target.SetMetaData(metaData.Key, metaData.Value);
            }
        }
    }
}
