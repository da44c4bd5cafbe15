/*
 * Dispatches w:hyperlink entities with one of two configurations, chosen by the complex field
 * currently being parsed. After marking the entity handled, it asks FieldHelpers.IsTableField
 * about the field name held in the complex field parser context. If that check is true, the
 * table-of-contents hyperlink configuration is used; otherwise the plain hyperlink configuration
 * is used. The field context is read again on every call, so a hyperlink's start tag and end tag
 * get the same configuration only if that context does not change between them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// Declared without an access modifier, so it is internal by default, like the other routes.
    /// </summary>
    class HyperlinkDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly HyperlinkDispatchConfiguration _hyperlinkDispatchConfiguration;
        private readonly HyperlinkInsideTableOfContentDispatchConfiguration _hyperlinkInsideTableOfContentDispatchConfiguration;

        public HyperlinkDispatchRoute(DocxParserContext docxParserContext, ComplexFieldParserContext complexFieldParserContext, ActiveDispatchRoutesService activeDispatch, HyperlinkDispatchConfiguration hyperlinkDispatchConfiguration, HyperlinkInsideTableOfContentDispatchConfiguration hyperlinkInsideTableOfContentDispatchConfiguration)
        {
            _activeDispatch = activeDispatch;
            _hyperlinkDispatchConfiguration = hyperlinkDispatchConfiguration;
            _hyperlinkInsideTableOfContentDispatchConfiguration = hyperlinkInsideTableOfContentDispatchConfiguration;
            _docxParserContext = docxParserContext;
            _complexFieldParserContext = complexFieldParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:hyperlink";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            // Reads the field name from the current instruction text features, so the choice
            // depends on the field the complex field parser is inside at this moment.
            if (FieldHelpers.IsTableField(_complexFieldParserContext.CurrentInstructionTextFeatures.FieldName))
            {
                _activeDispatch.Process(entity.EntityType, _hyperlinkInsideTableOfContentDispatchConfiguration);
                // Returning here keeps the entity from also being dispatched with the plain
                // hyperlink configuration.
                return;
            }

            // Reached for every hyperlink whose enclosing field name is not a table field,
            // including the case with no field at all, so far as IsTableField returns false for
            // it.
            _activeDispatch.Process(entity.EntityType, _hyperlinkDispatchConfiguration);
        }
    }
}
