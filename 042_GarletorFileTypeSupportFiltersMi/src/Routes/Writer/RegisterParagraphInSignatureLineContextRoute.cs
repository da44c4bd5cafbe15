/*
 * Forwards each paragraph unit to the signature-line writer context given at construction, without
 * checking the unit's metadata. Handle is virtual, so a subclass may route differently.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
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
