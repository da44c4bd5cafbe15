/*
 * Writes translated list item text back into a list entry entity of a list content control. For
 * w:displayText and for w:value it reads the id held in the matching ListItemId attribute and
 * removes that attribute. It then finds the paragraph unit with that id among the units registered
 * in the writer context and sets the attribute to the unit's converted text.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
    internal class ListContentControlWriterService
    {
        private readonly ListContentControlWriterContext _listContentControlWriterContext;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public ListContentControlWriterService(ListContentControlWriterContext listContentControlWriterContext,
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
            var paragraphUnit = GetParagraphUnit(entity, attribute);
            var value = Extract(paragraphUnit);
            // An unknown id or empty converted text leaves the existing attribute value unchanged.
            if (string.IsNullOrEmpty(value))
                return;

            entity.SetAttribute(attribute, value);
        }

        private string Extract(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit == null ? string.Empty : _paragraphTextConversionService.BackwardEntityConversionInAttributes(paragraphUnit);
        }

        private IParagraphUnit GetParagraphUnit(Entity entity, string listValueAttribute)
        {
            // The helper attribute name is the list attribute plus ListItemId, for example
            // w:displayTextListItemId, and it is removed whether or not a unit matches.
            var paragraphUnitId = entity.GetAttributeValue(listValueAttribute + "ListItemId");
            entity.RemoveAttribute(listValueAttribute + "ListItemId");
            return _listContentControlWriterContext.ParagraphUnits.FirstOrDefault(x => x.Properties.ParagraphUnitId.Id == paragraphUnitId);
        }
    }
}
