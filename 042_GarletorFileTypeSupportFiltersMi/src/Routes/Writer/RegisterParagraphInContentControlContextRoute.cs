/*
 * Hands each paragraph unit it receives to the shared ContentControlWriterContext through
 * AddParagraphUnit. The caller selects which paragraphs come here, since this class implements no
 * IRoute and has no CanHandle.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInContentControlContextRoute
    {
        private readonly ContentControlWriterContext _writerContext;

        public RegisterParagraphInContentControlContextRoute(ContentControlWriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _writerContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
