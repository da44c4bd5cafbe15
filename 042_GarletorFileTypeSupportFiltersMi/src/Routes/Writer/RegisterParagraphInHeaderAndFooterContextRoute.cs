/*
 * Forwards each paragraph unit to the header-and-footer writer context supplied at construction,
 * so that context gathers the paragraphs it handles. Handle is virtual and can be overridden.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInHeaderAndFooterContextRoute
    {
        private readonly HeaderAndFooterWriterContext _headerAndFooterContext;

        public RegisterParagraphInHeaderAndFooterContextRoute(HeaderAndFooterWriterContext headerAndFooterContext)
        {
            _headerAndFooterContext = headerAndFooterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _headerAndFooterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
