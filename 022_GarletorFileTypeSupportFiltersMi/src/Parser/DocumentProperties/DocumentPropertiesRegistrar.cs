/*
 * Registers the workbook's document-properties parser and its context with the container. Whoever
 * asks for IDocumentPropertiesParserContext gets the same context object that the parser is built
 * with.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DocumentProperties
{
    internal static class DocumentPropertiesRegistrar
    {
        public static void Register(Container container)
        {
            // Registered as a single instance, so the parser and the interface registration below
            // both get one shared context.
            container.Register(c => new XlsxDocumentPropertiesParserContext()).AsSingleInstance();

            // Forwards the interface to the concrete registration above instead of creating a
            // second context.
            container.Register<IDocumentPropertiesParserContext>(c => c.Resolve<XlsxDocumentPropertiesParserContext>());

            // The content handler is passed as a method group rather than resolved here. The
            // parser therefore receives a Func and looks the handler up each time it invokes it.
            container.Register(c => new XlsxDocumentPropertiesParser(c.Resolve<Context.ExcelParserContext>(),
                                                                     c.Resolve<XlsxDocumentPropertiesParserContext>(),
                                                                     c.Resolve<Garletor.FileTypeSupport.Framework.BilingualApi.IBilingualContentHandler>,
                                                                     c.Resolve<SummaryPropertiesParserService>(),
                                                                     c.Resolve<CustomPropertiesParserService>()));
        }
    }
}
