/*
 * Writes the display text and value attributes of a list content control item back from paragraph
 * units. For each attribute, the entity carries a companion attribute ending in "ListItemId" that
 * names a paragraph unit id. That unit is looked up in the writer context, converted back to
 * entity text, and the result is set as the attribute. The companion id attribute is removed even
 * when no matching unit is found.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class ListContentControlWriterService
    {
        private readonly ListContentControlWriterContext _listContentControlWriterContext;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public ListContentControlWriterService(
            ListContentControlWriterContext listContentControlWriterContext,
            ParagraphTextConversionService paragraphTextConversionService)
        {
            _listContentControlWriterContext = listContentControlWriterContext;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public virtual void WriteListItem(Entity entity)
        {
            WriteAttribute(entity, "w:displayText");
            WriteAttribute(entity, "w:value");
        }

        private void WriteAttribute(Entity entity, string attribute)
        {
            IParagraphUnit paragraphUnit = GetParagraphUnit(entity, attribute);
            string attributeValue = Extract(paragraphUnit);
            // When no unit is found or the conversion comes out empty, the existing attribute is
            // left as it was.
            if (string.IsNullOrEmpty(attributeValue))
            {
                return;
            }
            entity.SetAttribute(attribute, attributeValue);
        }

        private string Extract(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit == null)
            {
                return string.Empty;
            }
            return _paragraphTextConversionService.BackwardEntityConversion(paragraphUnit);
        }

        private IParagraphUnit GetParagraphUnit(Entity entity, string listValueAttribute)
        {
            // For "w:value" the id is read from "w:valueListItemId", and that helper attribute is
            // then removed from the entity.
            string paragraphUnitId = entity.GetAttributeValue(listValueAttribute + "ListItemId");
            entity.RemoveAttribute(listValueAttribute + "ListItemId");
            return _listContentControlWriterContext.ParagraphUnits.FirstOrDefault(x => x.Properties.ParagraphUnitId.Id == paragraphUnitId);
        }
    }
}
