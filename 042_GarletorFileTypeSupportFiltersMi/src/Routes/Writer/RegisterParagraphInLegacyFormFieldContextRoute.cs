/*
 * Forwards each paragraph unit to the legacy form-field writer context given at construction. No
 * metadata is inspected here, so whoever calls Handle decides which paragraphs belong there.
 * Handle is virtual.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInLegacyFormFieldContextRoute
    {
        private readonly LegacyFormFieldWriterContext _legacyFormFieldWriterContext;

        public RegisterParagraphInLegacyFormFieldContextRoute(LegacyFormFieldWriterContext legacyFormFieldWriterContext)
        {
            _legacyFormFieldWriterContext = legacyFormFieldWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _legacyFormFieldWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
