/*
 * Wires the hyperlink writer pieces into the container: a shared context, two routes, a
 * relationship writer service and the hyperlink updater. Each piece is built from services
 * resolved through the same container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks
{
    internal static class HyperlinksRegistrar
    {
        public static void Register(Container container)
        {
            // It is registered as a single instance so that the paragraph-unit route, the
            // relationship writer service and HyperlinkUpdater all resolve the same
            // HyperlinksContext and see the units and links the others added.
            container.Register(c => new HyperlinksContext()).AsSingleInstance();
            container.Register(c => new HyperlinkParagraphUnitRoute(c.Resolve<HyperlinksContext>()));
            container.Register(c => new HyperlinkRoute(c.Resolve<HyperlinkUpdater>(), c.Resolve<EntityScopeContext>()));
            container.Register(c => new IllustrationRelationshipWriterService(c.Resolve<PowerPointWriterContext>(), c.Resolve<IFileService>(), c.Resolve<IXmlDocumentService>(), c.Resolve<HyperlinksContext>(), c.Resolve<PresentationWriterContext>()));
            container.Register(c =>  new HyperlinkUpdater(c.Resolve<DispatchContext>(), c.Resolve<HyperlinksContext>(), c.Resolve<DrawingTextWriterContext>(), c.Resolve<PowerPointParagraphUnitTextExtractor>(), c.Resolve<PptxTextConversionService>()));
        }
    }
}
