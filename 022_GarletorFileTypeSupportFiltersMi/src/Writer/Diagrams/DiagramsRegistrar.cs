/*
 * Registers factory delegates for the diagram writing types in the container. Each delegate builds
 * its object from dependencies the container resolves when that object is requested.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams
{
    internal static class DiagramsRegistrar
    {
        public static void Register(Container container)
        {
            // The dispatcher configuration is handed the container itself, because it resolves its
            // six routes only when Configure runs.
            container.Register(c => new DiagramDispatcherConfiguration(c));
            container.Register(c => new DiagramNamespacesRoute(c.Resolve<DrawingWriterContext>(),
                c.Resolve<XmlNamespaceService>()));
            // DiagramsWriter depends on the dispatcher configuration registered just above, which
            // the container builds from that factory.
            container.Register(c => new DiagramsWriter(c.Resolve<ExcelWriterContext>(),
                c.Resolve<DrawingWriterContext>(), c.Resolve<DiagramDispatcherConfiguration>(), c.Resolve<TargetFileWriter>()));
            container.Register(c => new DiagramPointNonVisualPropertiesRoute(c.Resolve<DispatchContext>(),
                c.Resolve<DrawingWriterContext>(), c.Resolve<ParagraphUnitTextExtractor>()));
            container.Register(c => new DiagramPointHyperlinkRoute(c.Resolve<DrawingWriterContext>(),
                c.Resolve<IllustrationHyperlinkWriterService>()));
            // The relationships writer takes the drawing context for its path list and passes the
            // remaining five dependencies to its base class.
            container.Register(c => new DiagramsDataModelRelsWriter(c.Resolve<DrawingWriterContext>(),
                c.Resolve<IllustrationHyperlinksContext>(), c.Resolve<ExcelWriterContext>(),
                c.Resolve<IFileService>(), c.Resolve<IXmlDocumentService>(), c.Resolve<SheetNameFormulaUpdater>()));
        }
    }
}
