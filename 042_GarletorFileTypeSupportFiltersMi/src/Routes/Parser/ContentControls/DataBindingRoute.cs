/*
 * Records a content control's data binding on the shared content-control parser context. When a
 * w:dataBinding tag arrives, Handle builds a new ContentControlDataBinding from the tag's xpath,
 * store item id and prefix-mapping attributes and stores it on that context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class DataBindingRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public DataBindingRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Anything but an end tag matches. An end tag carries no attributes, so accepting it
            // would overwrite the binding with empty values.
            return entity.Name == "w:dataBinding" && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            SetContextDataBinding(entity);
        }

        private void SetContextDataBinding(Entity entity)
        {
            // Missing attributes are passed through as GetAttributeValue returns them; a later
            // w:dataBinding start or empty tag replaces the whole binding rather than merging.
            var extractedDataBinding = new ContentControlDataBinding
            {
                XPath = entity.GetAttributeValue("w:xpath"),
                StoreItemId = entity.GetAttributeValue("w:storeItemID"),
                PrefixMappings = entity.GetAttributeValue("w:prefixMappings")
            };

            // The binding is assigned only after all three attributes have been read, so the
            // context never holds a half-filled binding.
            _contentControlParserContext.DataBinding = extractedDataBinding;
        }
    }
}
