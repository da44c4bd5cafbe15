/*
 * Marks which item of a content control's drop-down list is the selected one, by matching a
 * paragraph unit's text against the list items in the XML collected so far for that control. The
 * shared inner-XML buffer in ContentControlParserContext is parsed into entities, and the first
 * w:listItem whose w:displayText equals the paragraph's source text is chosen. The paragraph unit
 * that item pointed to is removed from the context, and the item is then repointed at the current
 * unit. The buffer is then rebuilt from the entities, and the unit is flagged with metadata.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class SelectedListItemDuplicateRemovingService
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly ParseStringToEntitiesService _parseStringToEntities;
        private readonly ExtendedDocxTextExtractorVisitor _extendedDocxTextExtractorVisitor;

        public SelectedListItemDuplicateRemovingService(ContentControlParserContext contentControlParserContext, 
            ParseStringToEntitiesService parseStringToEntities, ExtendedDocxTextExtractorVisitor extendedDocxTextExtractorVisitor)
        {
            _contentControlParserContext = contentControlParserContext;
            _parseStringToEntities = parseStringToEntities;
            _extendedDocxTextExtractorVisitor = extendedDocxTextExtractorVisitor;
        }

        public virtual void UpdateSelectedItemParagraphUnitId(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit == null) return;

            // The buffer is owned by the parser context and filled by other services; it is read
            // here and rewritten later in UpdateContentControlInnerXml.
            var contentControlInnerXml = _contentControlParserContext.ContentControlInnerXml.ToString();

            // With no collected XML there is nothing to match, so the metadata flag below is not
            // set either.
            if (contentControlInnerXml.IsNullOrWhiteSpace()) return;

            var innerXmlEntities = _parseStringToEntities.ParseStreamToEntities(contentControlInnerXml);

            var textFromParagraph = _extendedDocxTextExtractorVisitor.ExtractText(paragraphUnit.Source);
            // Only the first match is used: if two items both display "Yes", the earlier one in
            // the XML is chosen.
            var entityOfSelectedListItem = FindSelectedListItem(innerXmlEntities, textFromParagraph);

            if (entityOfSelectedListItem != null)
            {
                const string paragraphIdAttribute = "w:displayTextListItemId";

                // This must run before UpdateContentControlInnerXml, because it reads the id still
                // stored on the item; reversed, it would read the current unit's id and remove
                // that unit instead.
                RemoveParagraphWithRedundantContent(entityOfSelectedListItem, paragraphIdAttribute);
                UpdateContentControlInnerXml(paragraphUnit, entityOfSelectedListItem, paragraphIdAttribute, innerXmlEntities);
            }

            // Set whenever the XML is non-blank, whether or not a list item matched.
            paragraphUnit.SetDefaultContextMetadata("SelectedListItemAndContentControlContentMetadata", bool.TrueString);
        }

        private void UpdateContentControlInnerXml(IParagraphUnit paragraphUnit, Entity selectedListItem, 
            string paragraphIdAttribute, System.Collections.Generic.List<Entity> innerXmlEntities)
        {
            MoveListItemReferenceTo(paragraphUnit, selectedListItem, paragraphIdAttribute);
            // The buffer is cleared and re-serialised from every parsed entity so that the
            // attribute just set on the selected item appears in the stored XML.
            _contentControlParserContext.ContentControlInnerXml.Clear();
            foreach (Entity entity in innerXmlEntities)
            {
                _contentControlParserContext.ContentControlInnerXml.Append(entity.ToString());
            }
        }

        private Entity FindSelectedListItem(System.Collections.Generic.List<Entity> innerXmlEntities, string textFromParagraph)
        {
            foreach (var entity in innerXmlEntities)
            {
                // Both the element name and the display text are compared with ordinal,
                // case-sensitive string equality.
                if (entity.Name == "w:listItem" && IsSelectedListItem(entity, textFromParagraph))
                {
                    return entity;
                }
            }

            return null;
        }

        private void MoveListItemReferenceTo(IParagraphUnit paragraphUnit, Entity entityOfSelectedListItem, string paragraphIdHolderAttributeName)
        {
            // The selected item now carries the current paragraph unit's id under the same
            // attribute that pointed at the removed unit.
            entityOfSelectedListItem.SetAttribute(paragraphIdHolderAttributeName, paragraphUnit.Properties.ParagraphUnitId.Id);
        }

        private void RemoveParagraphWithRedundantContent(Entity entityOfSelectedListItem, string paragraphIdHolderAttributeName)
        {
            var paragraphUnitId = entityOfSelectedListItem.GetAttributeValue(paragraphIdHolderAttributeName);
            _contentControlParserContext.RemoveParagraphUnit(paragraphUnitId);
        }

        private bool IsSelectedListItem(Entity entity, string textFromParagraph)
        {
            var listItemText = entity.GetAttributeValue("w:displayText");
            // An exact match is required, so any difference in case or whitespace between the
            // display text and the extracted paragraph text means no match.
            return listItemText == textFromParagraph;
        }
    }
}
