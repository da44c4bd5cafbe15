/*
 * Adds each paragraph unit it is given to the shared CustomPropertyWriterContext through
 * AddParagraphUnit. Unlike the core property route, it records no property name, and its Handle is
 * not virtual.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInCustomPropertyContextRoute
    {
        private readonly CustomPropertyWriterContext _customPropertyWriterContext;

        public RegisterParagraphInCustomPropertyContextRoute(CustomPropertyWriterContext customPropertyWriterContext)
        {
            _customPropertyWriterContext = customPropertyWriterContext;
        }

        public void Handle(IParagraphUnit paragraphUnit)
        {
            _customPropertyWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
