/*
 * Registers the context and the parser for PowerPoint document properties in the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.DocumentProperties
{
    internal static class DocumentPropertiesRegistrar
    {
        public static void Register(Container container)
        {
            // Registered as a single instance, so the parser and everything that resolves
            // IDocumentPropertiesParserContext share one context and one list of collected
            // paragraph units.
            container.Register(c => new PptxDocumentPropertiesParserContext()).AsSingleInstance();

            container.Register<IDocumentPropertiesParserContext>(c => c.Resolve<PptxDocumentPropertiesParserContext>());

            // The method group c.Resolve<IBilingualContentHandler> is passed as a Func, so the
            // content handler is resolved each time the parser outputs a unit, not when the parser
            // is built.
            container.Register(c => new PptxDocumentPropertiesParser(c.Resolve<Parser.Context.PowerPointParserContext>(),
                c.Resolve<PptxDocumentPropertiesParserContext>(), c.Resolve<Framework.BilingualApi.IBilingualContentHandler>,
                c.Resolve<SummaryPropertiesParserService>(), c.Resolve<CustomPropertiesParserService>()));
        }
    }
}
