/*
 * Turns a Visio diagram's document properties into translatable paragraph units, but only when the
 * parser settings ask for them. Each of the nine properties goes through the same steps. A null or
 * empty value is skipped. Otherwise a new paragraph unit gets context info for that property and
 * is tagged with the property type as default context metadata. It then receives the value as
 * source text and is handed to the output service. The properties are emitted in a fixed order,
 * from title to hyperlink base.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// Receives the DocumentProperties messages that DiagramConsumer publishes. Besides the
    /// injected services it keeps no state, so each message is processed on its own.
    /// </summary>
    internal class DocumentPropertiesConsumer : Consumer<DiagramElementMessage<DocumentProperties>>
    {
        #region Private Members

        /// <summary>
        /// Only the settings check reads this context here.
        /// </summary>
        private readonly VisioParserContext _parserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly DocumentPropertyContextInfoService _documentPropertyContextInfoService;
        #endregion
        #region Constructors

        public DocumentPropertiesConsumer(VisioParserContext parserContext, GarletorFrameworkService garletorFrameworkService, 
            ParagraphUnitOutputService paragraphUnitOutputService, DocumentPropertyContextInfoService documentPropertyContextInfoService)
        {
            _parserContext = parserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _documentPropertyContextInfoService = documentPropertyContextInfoService;
        }

        #endregion
        #region Consume methods

        protected override void Consume(DiagramElementMessage<DocumentProperties> message)
        {
            // The setting is checked once per message. When it is off, no unit is created for any
            // property, including the non-empty ones.
            if (!_parserContext.Settings.ExtractDocumentProperties)
            {
                return;
            }

            DocumentProperties documentProperties = message.DiagramElement;
            // Units reach the output service in the order of these calls, so reordering these
            // lines changes the order in which the properties are output.
            ProcessTitle(documentProperties.Title);
            ProcessSubject(documentProperties.Subject);
            ProcessFileCreator(documentProperties.Creator);
            ProcessManager(documentProperties.Manager);
            ProcessCompany(documentProperties.Company);
            ProcessCategory(documentProperties.Category);
            ProcessKeywords(documentProperties.Keywords);
            // Desc is tagged with the description type value, even though the method that handles
            // it is named for comments.
            ProcessComments(documentProperties.Desc);
            ProcessHyperlinkBase(documentProperties.HyperlinkBase);
        }

        private void ProcessTitle(string title)
        {
            // Only null and empty strings are skipped. A whitespace-only title such as " " still
            // passes and is output as its own unit.
            if (string.IsNullOrEmpty(title))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertyTitleTypeMetaValue);
            // The same type value is given both to the context info and to the default context
            // metadata under the document property type key. Keeping the two in step is what marks
            // the unit as the title in both places.
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertyTitleTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(title, paragraphUnit);
        }

        private void ProcessSubject(string subject)
        {
            if (string.IsNullOrEmpty(subject))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertySubjectTypeMetaValue);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertySubjectTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(subject, paragraphUnit);
        }


        /// <summary>
        /// Reads the Creator property and tags it with the creator type value.
        /// </summary>
        private void ProcessFileCreator(string fileCreator)
        {
            if (string.IsNullOrEmpty(fileCreator))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertyCreatorTypeMetaValue);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertyCreatorTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(fileCreator, paragraphUnit);
        }


        private void ProcessManager(string manager)
        {
            if (string.IsNullOrEmpty(manager))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertyManagerTypeMetaValue);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertyManagerTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(manager, paragraphUnit);
        }


        private void ProcessCompany(string company)
        {
            if (string.IsNullOrEmpty(company))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertyCompanyTypeMetaValue);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertyCompanyTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(company, paragraphUnit);
        }


        private void ProcessCategory(string category)
        {
            if (string.IsNullOrEmpty(category))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertyCategoryTypeMetaValue);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertyCategoryTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(category, paragraphUnit);
        }


        private void ProcessKeywords(string keywords)
        {
            if (string.IsNullOrEmpty(keywords))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertyKeywordsTypeMetaValue);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertyKeywordsTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(keywords, paragraphUnit);
        }


        private void ProcessComments(string comments)
        {
            if (string.IsNullOrEmpty(comments))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertyDescriptionTypeMetaValue);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertyDescriptionTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(comments, paragraphUnit);
        }

        private void ProcessHyperlinkBase(string hyperlinkBase)
        {
            // The hyperlink base is output as translatable text in the same way as the descriptive
            // properties.
            if (string.IsNullOrEmpty(hyperlinkBase))
            {
                return;
            }

            IParagraphUnit paragraphUnit = CreateDocumentPropertyParagraphUnit(MetadataConstants.DocPropertyHyperlinkBaseTypeMetaValue);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.DocumentPropertyTypeMetaKey, MetadataConstants.DocPropertyHyperlinkBaseTypeMetaValue);
            OutputDocumentPropertyParagraphUnit(hyperlinkBase, paragraphUnit);
        }

        /// <summary>
        /// The framework creates the unit without context info, and the property-specific info is
        /// attached here. That happens before the caller sets the metadata and adds the text.
        /// </summary>
        private IParagraphUnit CreateDocumentPropertyParagraphUnit(string propertyName)
        {
            IParagraphUnit paragraphUnit = _garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
            _documentPropertyContextInfoService.SetContextInfoForProperty(paragraphUnit, propertyName);
            return paragraphUnit;
        }

        /// <summary>
        /// The whole property value becomes one text item in the unit's Source before the unit goes
        /// out. For example, keywords "flow, chart" stay one text item rather than being split.
        /// </summary>
        private void OutputDocumentPropertyParagraphUnit(string documentProperty, IParagraphUnit paragraphUnit)
        {
            IText documentPropertyText = _garletorFrameworkService.CreateText(documentProperty);
            paragraphUnit.Source.Add(documentPropertyText);
            // Output happens as soon as the text is added. The unit is not kept in this consumer
            // afterwards.
            _paragraphUnitOutputService.ProcessParagraphUnit(paragraphUnit);
        }

        #endregion
    }
}
