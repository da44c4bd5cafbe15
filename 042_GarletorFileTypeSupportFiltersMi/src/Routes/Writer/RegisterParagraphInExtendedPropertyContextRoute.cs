/*
 * Hands each paragraph unit it receives to the extended-property writer context given at
 * construction, so that context gathers the paragraphs it later writes. No metadata is checked
 * here, so the caller decides which units arrive.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInExtendedPropertyContextRoute
    {
        private readonly ExtendedPropertyWriterContext _extendedPropertyWriterContext;

        public RegisterParagraphInExtendedPropertyContextRoute(ExtendedPropertyWriterContext extendedPropertyWriterContext)
        {
            _extendedPropertyWriterContext = extendedPropertyWriterContext;
        }

        public void Handle(IParagraphUnit paragraphUnit)
        {
            _extendedPropertyWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
