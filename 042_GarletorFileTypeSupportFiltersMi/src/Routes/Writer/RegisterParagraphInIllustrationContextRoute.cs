/*
 * Forwards each paragraph unit to the illustration writer context without inspecting it. The field
 * route in this namespace fills the same context type, but only after checking metadata order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInIllustrationContextRoute
    {
        private readonly IllustrationWriterContext _illustrationWriterContext;

        public RegisterParagraphInIllustrationContextRoute(IllustrationWriterContext illustrationWriterContext)
        {
            _illustrationWriterContext = illustrationWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _illustrationWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
