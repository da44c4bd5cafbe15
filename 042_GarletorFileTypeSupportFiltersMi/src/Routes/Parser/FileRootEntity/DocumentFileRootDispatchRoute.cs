/*
 * Routes the w:document root element of a Word main document part into the document dispatch
 * configuration. Before switching, Handle checks whether a field is still open. If the element
 * scope is a field and the active configuration is not already the document one, it throws a
 * FileTypeSupportException that names that field. Otherwise it marks the entity handled on the
 * parser context. It then passes the entity type, with the document configuration, to the active
 * dispatch routes service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.FileRootEntity
{
    internal class DocumentFileRootDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DocumentDispatchConfiguration _documentDispatchConfiguration;
        /// <summary>
        /// Read only when building the error message, to find the name of the field that is current
        /// when the exception is thrown.
        /// </summary>
        private readonly FieldParserContextFactory _fieldParserContext;
        private readonly ElementScopeContext _elementScopeContext;

        public DocumentFileRootDispatchRoute(DocxParserContext docxParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            DocumentDispatchConfiguration documentDispatchConfiguration,
            FieldParserContextFactory fieldParserContext,
            ElementScopeContext elementScopeContext)
        {
            _docxParserContext = docxParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _documentDispatchConfiguration = documentDispatchConfiguration;
            _fieldParserContext = fieldParserContext;
            _elementScopeContext = elementScopeContext;
        }

        #region IRoute impl.
        public virtual bool CanHandle(Entity entity)
        {
            return entity.Name == "w:document";
        }

        public virtual void Handle(Entity entity)
        {
            // Both conditions must hold to throw. A field scope while the document configuration
            // is already active does not stop processing, and any other scope never throws.
            if (!(_activeDispatchRoutesService.Configuration is DocumentDispatchConfiguration) &&
               _elementScopeContext.CurrentScope == ElementTypeEnum.Field)
            {
                throw new FileTypeSupportException(GetErrorMessage());
            }

            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _documentDispatchConfiguration);
        }
        #endregion

        /// <summary>
        /// Reads the field name from the current field's instruction text features and inserts it
        /// into the FieldNotClosedMessage resource with string.Format.
        /// </summary>
        private string GetErrorMessage()
        {
            var fieldName = _fieldParserContext.Context.CurrentField.InstructionTextFeatures.FieldName;
            return string.Format(StringResources.FieldNotClosedMessage, fieldName);
        }
    }
}
