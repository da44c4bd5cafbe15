/*
 * Takes each paragraph unit whose default context carries the DocumentPropertyType metadata. It
 * stores the unit in the properties writer context under that type, as a core, extended or custom
 * property unit.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties
{
    /// <summary>
    /// Keeps each document property paragraph unit for the writer of its properties part (core,
    /// extended or custom), by the type the parser marked it with.
    /// </summary>
    internal class DocumentPropertyParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private const string DocumentPropertyTypeMetaKey = "DocumentPropertyType";

        private readonly XlsxDocumentPropertiesWriterContext _documentPropertiesWriterContext;

        public DocumentPropertyParagraphUnitRoute(XlsxDocumentPropertiesWriterContext documentPropertiesWriterContext)
        {
            _documentPropertiesWriterContext = documentPropertiesWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            // This checks only that the key is present. A value that turns out to be unusable is
            // dropped later, in Handle.
            return paragraphUnitFound.ParagraphUnit.DefaultContextContainsMetadata(DocumentPropertyTypeMetaKey);
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // Enum.TryParse matches names case-sensitively and also accepts numeric strings. If
            // the value cannot be parsed, the unit is dropped without any notice.
            if (!Enum.TryParse(paragraphUnit.GetDefaultContextMetadata(DocumentPropertyTypeMetaKey), out DocumentPropertyType type))
            {
                return;
            }

            // A parsed value other than Core, Extended or Custom, such as an undefined number,
            // matches no case, so the unit is not stored.
            switch (type)
            {
                case DocumentPropertyType.Core:
                    _documentPropertiesWriterContext.AddCorePropertyParagraphUnit(paragraphUnit);
                    break;
                case DocumentPropertyType.Extended:
                    _documentPropertiesWriterContext.AddExtendedPropertyParagraphUnit(paragraphUnit);
                    break;
                case DocumentPropertyType.Custom:
                    _documentPropertiesWriterContext.AddCustomPropertyParagraphUnit(paragraphUnit);
                    break;
            }
        }
    }
}
