/*
 * Writes translated paragraphs back onto one element. Each paragraph's "property" metadata is
 * mapped to an attribute name, and paragraphs whose property has no mapping are skipped. A tooltip
 * paragraph is applied only to the hyperlink-on-click element, and a title or description
 * paragraph only to any other element. The translated text replaces the attribute's value, or is
 * added as a new attribute when the element lacks it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// Puts the translations of an element's alternative title, description or hyperlink tooltip
    /// back into the element's attributes; each paragraph names the property it holds.
    /// </summary>
    internal class EntityAttributesUpdaterService
    {
        /// <summary>
        /// Only these three properties are written back, keyed by the enum names that
        /// IllustrationParagraphCreator stores.
        /// </summary>
        private static readonly Dictionary<string, string> AttributeNamesByProperty = new Dictionary<string, string>
        {
            { IllustrationPropertyType.Title.ToString(), IllustrationConstants.TitleAttribute },
            { IllustrationPropertyType.Description.ToString(), IllustrationConstants.DescriptionAttribute },
            { IllustrationPropertyType.HyperlinkTooltip.ToString(), IllustrationConstants.HyperlinkToolTipAttribute }
        };

        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public EntityAttributesUpdaterService(ParagraphTextConversionService paragraphTextConversionService)
        {
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public virtual void UpdatAttributesOnEntity(Entity entity, IEnumerable<IParagraphUnit> paragraphUnits)
        {
            foreach (var paragraphUnit in paragraphUnits)
            {
                var property = paragraphUnit.GetDefaultContextMetadata(IllustrationConstants.IllustrationPropertyKey);
                // A paragraph with no property mark, or with a property outside the map, is left
                // untouched.
                if (property == null || !AttributeNamesByProperty.TryGetValue(property, out var attributeName))
                {
                    continue;
                }

                // A tooltip belongs to the hyperlink element, the alternative texts to the
                // drawing properties element.
                var isTooltip = attributeName == IllustrationConstants.HyperlinkToolTipAttribute;
                // Example: on the hyperlink-on-click element a Title paragraph gives isTooltip
                // false while the element test is true, so it is skipped. On any other element the
                // same Title paragraph gives false and false, so it is written.
                if (isTooltip != (entity.Name == IllustrationConstants.HyperlinkOnClickName))
                {
                    continue;
                }

                var translatedText = _paragraphTextConversionService.BackwardEntityConversionInAttributes(paragraphUnit);
                // When several paragraphs map to the same attribute, the last one in the sequence
                // wins.
                if (entity.HasAttribute(attributeName))
                {
                    entity.SetAttribute(attributeName, translatedText);
                }
                else
                {
                    entity.AddAttribute(attributeName, translatedText);
                }
            }
        }
    }
}
