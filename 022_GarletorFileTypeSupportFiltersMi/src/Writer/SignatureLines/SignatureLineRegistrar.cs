/*
 * Registers the signature-line writer context as a single instance, so the paragraph-unit route
 * and other resolvers of the context share one list of signature lines.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SignatureLines
{
    internal static class SignatureLineRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new SignatureLineWriterContext()).AsSingleInstance();
            container.Register(c => new SignatureLineParagraphUnitRoute(c.Resolve<SignatureLineWriterContext>(), c.Resolve<ParagraphUnitTextExtractor>()));
        }
    }
}
