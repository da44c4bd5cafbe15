/*
 * Stores each paragraph unit it is given in the shared ListContentControlWriterContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInListContentControlContextRoute
    {
        private readonly ListContentControlWriterContext _listContentControlWriterContext;

        public RegisterParagraphInListContentControlContextRoute(ListContentControlWriterContext listContentControlWriterContext)
        {
            _listContentControlWriterContext = listContentControlWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            // Appends straight to the context's exposed ParagraphUnits collection, unlike the
            // sibling routes, which call an AddParagraphUnit method on their contexts.
            _listContentControlWriterContext.ParagraphUnits.Add(paragraphUnit);
        }
    }
}
