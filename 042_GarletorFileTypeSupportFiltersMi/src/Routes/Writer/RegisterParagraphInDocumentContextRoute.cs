/*
 * Passes each paragraph unit it receives to the shared DocxWriterContext through AddParagraphUnit.
 * Other writer routes use the same context for revision ids and the already-handled entity flag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInDocumentContextRoute
    {
        private readonly DocxWriterContext _docxWriterContext;

        public RegisterParagraphInDocumentContextRoute(DocxWriterContext documentContext)
        {
            _docxWriterContext = documentContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _docxWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
