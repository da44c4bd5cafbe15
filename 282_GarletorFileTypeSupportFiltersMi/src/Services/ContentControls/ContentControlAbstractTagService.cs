/*
 * Builds the markup name and metadata for the abstract tag that stands for a content control. It
 * uses the title, tag, type, lock state and data binding held in the content control parser
 * context. Title and tag are entity-converted and passed through the trimming service with a limit
 * of 15 once, at construction. ContentControlName and DisplayText read those cached values, while
 * the lock state and data binding are read from the context on each call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class ContentControlAbstractTagService
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly XmlTagBuilderService _xmlTagBuilderService;
        private readonly string _title;
        private readonly string _tag;
        private readonly string _type;

        public ContentControlAbstractTagService(ContentControlParserContext contentControlParserContext,
            EntityConversionService entityConversionService,
            TrimStringToASpecificNumberOfCharactersService trimmingService,
            XmlTagBuilderService xmlTagBuilderService)
        {
            _contentControlParserContext = contentControlParserContext;
            _xmlTagBuilderService = xmlTagBuilderService;

            var convertedTitle = entityConversionService.ForwardEntityConversion(_contentControlParserContext.Title);
            _title = trimmingService.ProcessString(convertedTitle, 15);

            var convertedTag = entityConversionService.ForwardEntityConversion(_contentControlParserContext.Tag);
            _tag = trimmingService.ProcessString(convertedTag, 15);

            _type = contentControlParserContext.Type;
        }

        public virtual string ContentControlName(EntityType entityType, string drarovexTagName)
        {
            // End tags are built from the name alone, with no attributes.
            if (entityType == EntityType.EndTag)
                return _xmlTagBuilderService.BuildTag(drarovexTagName, entityType);

            var type = _xmlTagBuilderService.BuildAttribute("type", _type);

            // A locked content control gets only the type and locked attributes; title and tag are
            // left out.
            if (_contentControlParserContext.IsLockedContentControl)
            {
                var locked = _xmlTagBuilderService.BuildAttribute("locked", bool.TrueString);
                return _xmlTagBuilderService.BuildTag(drarovexTagName, entityType, type, locked);
            }

            // An empty title or tag is passed to BuildTag as null instead of as an attribute.
            var title = string.IsNullOrEmpty(_title) ? null :
                            _xmlTagBuilderService.BuildAttribute("title", _title);

            var tag = string.IsNullOrEmpty(_tag) ? null :
                            _xmlTagBuilderService.BuildAttribute("tag", _tag);

            return _xmlTagBuilderService.BuildTag(drarovexTagName, entityType, type, title, tag);
        }

        public virtual string DisplayText
        {
            get
            {
            // Falls back from title to tag to the literal contentcontrol, using the converted and
            // trimmed values, so a control with neither title nor tag shows contentcontrol.
            if ( !string.IsNullOrEmpty(_title) )
                return _title;

            if ( !string.IsNullOrEmpty(_tag) )
                return _tag;

            return "contentcontrol";
            }
        }

        /// <summary>
        /// Marks the tag as a content control and stores the control type as Type metadata, plus
        /// binding metadata when the context has a data binding.
        /// </summary>
        public virtual void AddMetadataToTag(IAbstractTag tag)
        {
            tag.MarkAsContentControl();
            tag.TagProperties.SetMetaData("Type", _type);
            SetDataBindingMetadataWhenPresent(tag);
        }

        /// <summary>
        /// Without a data binding no binding metadata is set. Each of the two values is set only
        /// when non-empty, so a binding with an XPath but no store item id gets only w:xpath.
        /// </summary>
        private void SetDataBindingMetadataWhenPresent(IAbstractTag tag)
        {
            var dataBinding = _contentControlParserContext.DataBinding;
            if (dataBinding == null)
                return;

            var tagProperties = tag.TagProperties;

            if (!string.IsNullOrEmpty(dataBinding.XPath))
                tagProperties.SetMetaData("w:xpath", dataBinding.XPath);

            if (!string.IsNullOrEmpty(dataBinding.StoreItemId))
                tagProperties.SetMetaData("w:storeItemID",
                    dataBinding.StoreItemId);
        }
    }
}
