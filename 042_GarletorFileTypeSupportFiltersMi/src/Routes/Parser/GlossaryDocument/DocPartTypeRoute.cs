/*
 * Stores the w:val of any w:type element as CurrentlyReadType on the shared glossary context.
 * DocPartEndRoute and ReducedParagraphDispatchRoute compare that value with bbPlcHdr.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.GlossaryDocument
{
    internal class DocPartTypeRoute : IRoute<Entity>
    {
        private readonly GlossaryDocumentParserContext _context;

        public DocPartTypeRoute(GlossaryDocumentParserContext context)
        {
            _context = context;
        }

        #region IRoute impl.

        /// <summary>
        /// Unlike DocPartNameRoute, this route checks no scope, so every entity named w:type
        /// matches.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:type";
        }

        public void Handle(Entity entity)
        {
            ExtractContent(entity);
        }

        #endregion

        #region Private methods

        private void ExtractContent(Entity entity)
        {
            var value = entity.GetAttributeValueOrEmpty("w:val");
            // A blank or missing value keeps the type read earlier.
            if (value.IsNullOrWhiteSpace())
            {
                return;
            };
            _context.CurrentlyReadType = value;
        }

        #endregion
    }
}
