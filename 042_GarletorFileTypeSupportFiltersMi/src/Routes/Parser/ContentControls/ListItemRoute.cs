/*
 * For each list item of an unlocked content control, the display text and the value each become a
 * text sub-paragraph unit in the content control context, display text first. Each unit records
 * which attribute it came from. The item entity gains an attribute, named after the source
 * attribute plus the ListItemId suffix, that holds the unit's paragraph id and links the markup to
 * the unit.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    /// <summary>
    /// Offers the display text and the value of a list item of a combo box or drop-down list for
    /// translation. Each becomes a paragraph of its own, and the item keeps the paragraph's id in a
    /// "...ListItemId" attribute, which ListContentControlWriterService reads and removes when it
    /// writes the translation back.
    /// </summary>
    internal class ListItemRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly SubParagraphUnitService _subParagraphUnitService;

        public ListItemRoute(ContentControlParserContext contentControlParserContext, SubParagraphUnitService subParagraphUnitService)
        {
            _contentControlParserContext = contentControlParserContext;
            _subParagraphUnitService = subParagraphUnitService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == ContentControlConstants.ListItem && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            // For a locked control nothing is extracted, and the item keeps its markup with no id
            // attributes.
            if (_contentControlParserContext.IsLockedContentControl)
            {
                return;
            }

            // The two calls use different context data, so a display text unit and a value unit
            // can be told apart.
            ExtractAttribute(entity, ContentControlConstants.DisplayText, CustomContextDataFactory.CreateContentControlListItemContextData());
            ExtractAttribute(entity, ContentControlConstants.Value, CustomContextDataFactory.CreateContentControlListItemValueContextData());
        }

        private void ExtractAttribute(Entity entity, string attributeName, StandardContextTypes.ContextData contextData)
        {
            var value = entity.GetAttributeValue(attributeName);
            // A missing or empty attribute gives no unit and no id, so an item can end up with
            // both ids, one or none.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            var paragraphUnit = _subParagraphUnitService.CreateTextSubParagraphUnit(value, contextData);
            // The metadata holds the attribute name itself, so the unit says which attribute its
            // translation belongs to.
            paragraphUnit.SetDefaultContextMetadata(ContentControlConstants.ListItemTypeKey, attributeName);
            _contentControlParserContext.AddParagraphUnit(paragraphUnit);

            // The new attribute is added to the entity being read, so it is only present if that
            // entity is what gets written out.
            entity.AddAttribute(attributeName + ContentControlConstants.ListItemId, paragraphUnit.Properties.ParagraphUnitId.Id);
        }
    }
}
