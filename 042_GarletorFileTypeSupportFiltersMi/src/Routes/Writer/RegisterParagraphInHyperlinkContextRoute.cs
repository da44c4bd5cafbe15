using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    /// <summary>
    /// Keeps the translated address of a hyperlink for the relationships file that holds it.
    /// </summary>
    internal class RegisterParagraphInHyperlinkContextRoute
    {
        private readonly HyperlinkWriterContext _hyperlinkWriterContext;

        public RegisterParagraphInHyperlinkContextRoute(HyperlinkWriterContext hyperlinkWriterContext)
        {
            _hyperlinkWriterContext = hyperlinkWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _hyperlinkWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
