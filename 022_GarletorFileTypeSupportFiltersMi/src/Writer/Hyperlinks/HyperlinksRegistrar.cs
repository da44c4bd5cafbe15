/*
 * Registers the hyperlink writer types in the container. HyperlinksContext is the only one
 * registered as a single instance, so the paragraph-unit route, the hyperlink route and the
 * relationships writer all resolve the same collection. That shared instance is how hyperlink data
 * gathered from paragraph units reaches the code that writes the worksheet elements. The other
 * three types are registered without AsSingleInstance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks
{
    internal static class HyperlinksRegistrar
    {
        public static void Register(Container container)
        {
            // Without the single-instance registration, each resolving type would get its own
            // empty list, and stored hyperlinks would not be visible to the writers.
            container.Register(c => new HyperlinksContext()).AsSingleInstance();

            container.Register(c => new HyperlinkParagraphUnitRoute(
                c.Resolve<HyperlinksContext>(),
                c.Resolve<ParagraphUnitTextExtractor>()
            ));

            container.Register(c => new HyperlinkRoute(
                c.Resolve<HyperlinksContext>(),
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<DispatchContext>(),
                c.Resolve<SheetNameFormulaUpdater>(),
                c.Resolve<XlsxTextConversionService>()
            ));

            container.Register(c => new WorksheetHyperlinksRelsWriter(
                c.Resolve<HyperlinksContext>(),
                c.Resolve<IFileService>(),
                c.Resolve<IXmlDocumentService>()
            ));
        }
    }
}
