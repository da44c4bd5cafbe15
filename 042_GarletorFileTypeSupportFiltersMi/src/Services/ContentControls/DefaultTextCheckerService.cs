using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    /// <summary>
    /// Tells whether the content control being read shows its placeholder (default) text, and that
    /// text was read from the glossary document under the name the control refers to.
    /// </summary>
    internal class DefaultTextCheckerService
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly GlossaryDocumentParserContext _glossaryDocumentParserContext;

        public DefaultTextCheckerService(ContentControlParserContext contentControlParserContext, GlossaryDocumentParserContext glossaryDocumentParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
            _glossaryDocumentParserContext = glossaryDocumentParserContext;
        }

        public virtual bool ContentControlContainsDefaultText()
        {
            var placeholderName = _contentControlParserContext.DefaultTextPlaceholderName;
            if (!_contentControlParserContext.IsShowingPlaceholderText || string.IsNullOrEmpty(placeholderName))
            {
                return false;
            }

            return _glossaryDocumentParserContext.CollectedDefaultTextPlaceholders.Any(part => part.Name == placeholderName);
        }
    }
}
