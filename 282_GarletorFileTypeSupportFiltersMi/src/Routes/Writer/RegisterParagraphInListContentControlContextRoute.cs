/*
 * Appends each paragraph unit of a list content control to the shared writer context, in arrival
 * order and with no duplicate check. ListContentControlWriterService later looks units up there by
 * paragraph unit id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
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
            _listContentControlWriterContext.ParagraphUnits.Add(paragraphUnit);
        }
    }
}
