/*
 * Adds each paragraph unit passed to Handle to the shared numbering writer context, without
 * filtering. Unlike the other routes here, it has no CanHandle check.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Numbering
{
    internal class RegisterParagraphUnitInNumberingContextRoute
    {
        private readonly NumberingWriterContext _context;

        public RegisterParagraphUnitInNumberingContextRoute(NumberingWriterContext context)
        {
            _context = context;
        }

        public void Handle(IParagraphUnit paragraphUnit)
        {
            _context.Add(paragraphUnit);
        }
    }
}
