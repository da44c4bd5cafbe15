/*
 * Registers each paragraph unit it is given with the shared CommentWriterContext through
 * AddParagraphUnit. It has no CanHandle, so the caller decides which paragraphs come here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInCommentContextRoute
    {
        private readonly CommentWriterContext _context;

        public RegisterParagraphInCommentContextRoute(CommentWriterContext context)
        {
            _context = context;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _context.AddParagraphUnit(paragraphUnit);
        }
    }
}
