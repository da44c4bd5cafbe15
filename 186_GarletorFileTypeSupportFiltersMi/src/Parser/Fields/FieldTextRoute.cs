/*
 * Captures a field's text. Text or whitespace entities whose current scope element has the local
 * name "t" are run through ConvertForward and stored as the current field's Value.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields
{
    internal class FieldTextRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _scopeContext;
        private readonly FieldParserContext _fieldParserContext;
        private readonly PptxTextConversionService _textConversionService;

        public FieldTextRoute(
            EntityScopeContext scopeContext,
            FieldParserContext fieldParserContext, PptxTextConversionService textConversionService)
        {
            _scopeContext = scopeContext;
            _fieldParserContext = fieldParserContext;
            _textConversionService = textConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.Text && entity.EntityType != EntityType.Whitespace)
                return false;

            var scope = _scopeContext.CurrentScope;

            // The scope test keeps text outside a "t" element from being taken as the field value.
            if (!scope.LocalNameIs("t"))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // This is an assignment, not an append: if several matching entities arrive before the
            // end tag, only the last one's converted text is kept.
            _fieldParserContext.CurrentField.Value = _textConversionService.ConvertForward(entity.Value);
        }
    }
}
