/*
 * Registers each paragraph unit it is given with the shared EndnoteWriterContext through
 * AddParagraphUnit. The caller picks which paragraphs come here, since this class has no
 * CanHandle.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInEndnoteContextRoute
    {
        private readonly EndnoteWriterContext _context;

        public RegisterParagraphInEndnoteContextRoute(EndnoteWriterContext context)
        {
            _context = context;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _context.AddParagraphUnit(paragraphUnit);
        }
    }
}
