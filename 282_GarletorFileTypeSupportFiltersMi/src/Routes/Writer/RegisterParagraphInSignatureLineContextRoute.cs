/*
 * Adds every paragraph unit it handles to the shared signature line writer context, with no
 * filtering; Handle is virtual so it can be overridden.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class RegisterParagraphInSignatureLineContextRoute
    {
        private readonly SignatureLineWriterContext _signatureLineWriterContext;

        public RegisterParagraphInSignatureLineContextRoute(SignatureLineWriterContext signatureLineWriterContext)
        {
            _signatureLineWriterContext = signatureLineWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _signatureLineWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
