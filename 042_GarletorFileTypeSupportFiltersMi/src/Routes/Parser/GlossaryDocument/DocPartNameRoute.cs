/*
 * Captures a glossary docPart's name. The w:val of a w:name element is stored as CurrentlyReadName
 * on the shared glossary context, where DocPartEndRoute reads it when the part ends.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.GlossaryDocument
{
    internal class DocPartNameRoute : IRoute<Entity>
    {
        #region Private fields

        private readonly GlossaryDocumentParserContext _context;
        /// <summary>
        /// Supplies the enclosing element, used to reject w:name elements found outside docPart
        /// properties.
        /// </summary>
        private readonly EntityScopeContext _entityScopeContext;

        #endregion

        #region Constructor

        public DocPartNameRoute(GlossaryDocumentParserContext context, EntityScopeContext entityScopeContext)
        {
            _context = context;
            _entityScopeContext = entityScopeContext;
        }

        #endregion

        #region IRoute impl.

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:name" && !IsOutsideDocPartProperties();
        }

        public void Handle(Entity entity)
        {
            ExtractValue(entity);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// True only when a scope exists and it is not w:docPartPr. With no current scope the
        /// element counts as inside, so w:name still matches then.
        /// </summary>
        private bool IsOutsideDocPartProperties()
        {
            return _entityScopeContext.CurrentScope != null && _entityScopeContext.CurrentScope.Name != "w:docPartPr";
        }

        private void ExtractValue(Entity entity)
        {
            var value = entity.GetAttributeValueOrEmpty("w:val");
            // A missing or blank w:val leaves any previously stored name unchanged.
            if (value.IsNullOrWhiteSpace())
            {
                return;
            };
            _context.CurrentlyReadName = value;
        }
        #endregion
    }
}
