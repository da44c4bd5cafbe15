using System.Linq;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;

namespace Garletor.FileTypeSupport.Filters.Html.Services
{
    internal class AttributeService
    {
        /// <summary>
        /// A copy of the entity without the attributes of the given type.
        /// </summary>
        public Entity GetEntityWithoutAttributesOfKnownType(Entity entity, AttributeType attributeType)
        {
            return entity.CloneWithAttributes(entity.Attributes.Where(attribute => attribute.Type != attributeType));
        }
    }
}
