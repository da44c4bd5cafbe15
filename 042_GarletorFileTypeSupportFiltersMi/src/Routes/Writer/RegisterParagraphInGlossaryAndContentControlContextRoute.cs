/*
 * Registers each paragraph unit in two contexts at once: the glossary-document writer context and
 * the default-text paragraph list of the content-control writer context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInGlossaryAndContentControlContextRoute
    {
        private readonly GlossaryDocumentWriterContext _glossaryDocumentWriterContext;
        private readonly ContentControlWriterContext _contentControlWriterContext;

        public RegisterParagraphInGlossaryAndContentControlContextRoute(GlossaryDocumentWriterContext glossaryDocumentWriterContext,
            ContentControlWriterContext contentControlWriterContext)
        {
            _glossaryDocumentWriterContext = glossaryDocumentWriterContext;
            _contentControlWriterContext = contentControlWriterContext;
        }

        /// <summary>
        /// Both registrations happen on every call, glossary first and then content-control
        /// defaults. Neither step depends on the result of the other, and the unit is not
        /// inspected.
        /// </summary>
        public void Handle(IParagraphUnit paragraph)
        {
            _glossaryDocumentWriterContext.Add(paragraph);
            _contentControlWriterContext.DefaultTextParagraphs.Add(paragraph);
        }
    }
}
