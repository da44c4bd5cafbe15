/*
 * Reads the attributes of each w:style start tag by passing the same entity to three consumers:
 * one for the style id, one for the default flag and one for the style type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class StyleAttributesRoute: IRoute<Entity>
    {
        private readonly StyleIdAttributeConsumer _styleIdAttributeConsumer;
        private readonly IsDefaultAttributeConsumer _isDefaultAttributeConsumer;
        private readonly StyleTypeAttributeConsumer _styleTypeAttributeConsumer;

        public StyleAttributesRoute(StyleIdAttributeConsumer styleIdAttributeConsumer, IsDefaultAttributeConsumer isDefaultAttributeConsumer, StyleTypeAttributeConsumer styleTypeAttributeConsumer)
        {
            _styleIdAttributeConsumer = styleIdAttributeConsumer;
            _isDefaultAttributeConsumer = isDefaultAttributeConsumer;
            _styleTypeAttributeConsumer = styleTypeAttributeConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are excluded, because AddExtractedStyleInCollectionRoute handles the
            // w:style end tag.
            return entity.Name == "w:style" && entity.EntityType == EntityType.StartTag;
        }

        public void Handle(Entity entity)
        {
            // The consumers run in a fixed order: id first, then the default flag, then the type.
            // Each receives the whole entity.
            _styleIdAttributeConsumer.Consume(entity);
            _isDefaultAttributeConsumer.Consume(entity);
            _styleTypeAttributeConsumer.Consume(entity);
        }
    }
}
