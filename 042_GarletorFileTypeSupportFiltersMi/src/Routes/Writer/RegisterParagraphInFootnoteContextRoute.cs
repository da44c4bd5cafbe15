/*
 * Passes every paragraph unit it is given straight to the footnote writer context it was built
 * with. Handle is virtual, so a subclass can change this routing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInFootnoteContextRoute
    {
        private readonly FootnoteWriterContext _context;

        public RegisterParagraphInFootnoteContextRoute(FootnoteWriterContext context)
        {
            _context = context;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _context.AddParagraphUnit(paragraphUnit);
        }
    }
}
