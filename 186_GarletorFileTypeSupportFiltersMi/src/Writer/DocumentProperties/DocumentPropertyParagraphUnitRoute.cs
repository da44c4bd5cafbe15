/*
 * Routes each paragraph unit whose default context metadata carries a document property type to
 * the writer context's list for core, extended or custom properties. The properties writers then
 * find their units in those lists.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties
{
    /// <summary>
    /// Keeps the paragraph units read from the document properties, by the kind of properties
    /// they were read from, for the properties writers.
    /// </summary>
    internal class DocumentPropertyParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        /// <summary>
        /// The value under this key names the property kind. It is compared with enum member names,
        /// so it must spell Core, Extended or Custom exactly.
        /// </summary>
        private const string DocumentPropertyTypeMetaKey = "DocumentPropertyType";

        private readonly DocumentPropertiesWriterContext _documentPropertiesWriterContext;

        public DocumentPropertyParagraphUnitRoute(DocumentPropertiesWriterContext documentPropertiesWriterContext)
        {
            _documentPropertiesWriterContext = documentPropertiesWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            // A unit without this key is not handled by this route, whatever its content.
            return paragraphUnitFound.ParagraphUnit.DefaultContextContainsMetadata(DocumentPropertyTypeMetaKey);
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // A value other than the three names falls through the switch. The unit counts as
            // handled but is added to no list.
            switch (paragraphUnit.GetDefaultContextMetadata(DocumentPropertyTypeMetaKey))
            {
                case nameof(DocumentPropertyType.Core):
                    _documentPropertiesWriterContext.AddCorePropertyParagraphUnit(paragraphUnit);
                    break;
                case nameof(DocumentPropertyType.Extended):
                    _documentPropertiesWriterContext.AddExtendedPropertyParagraphUnit(paragraphUnit);
                    break;
                case nameof(DocumentPropertyType.Custom):
                    _documentPropertiesWriterContext.AddCustomPropertyParagraphUnit(paragraphUnit);
                    break;
            }
        }
    }
}
