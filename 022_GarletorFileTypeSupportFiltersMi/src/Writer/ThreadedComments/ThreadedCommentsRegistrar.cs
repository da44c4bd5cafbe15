/*
 * Wires the threaded comments writer components into the container. The writer context, the
 * persons writer context and the GUID generator are registered as single instances, so the
 * namespaces route, the paragraph unit route, the markup visitor and ThreadedCommentsWriter all
 * share one context. The visitor and the writer get their collaborators from resolves made inside
 * factory lambdas.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Markup;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;

internal static class ThreadedCommentsRegistrar
{
    public static void Register(Container container)
    {
        // A single shared instance is required: the routes fill this context and the visitor and
        // writer read from it.
        container.Register(_ => new ThreadedCommentWriterContext()).AsSingleInstance();
        // The lambda parameter here is the container itself, and it is passed on so the
        // configuration can resolve its routes later.
        container.Register(_ => new ThreadedCommentDispatcherConfiguration(_));
        container.Register(c => new ThreadedCommentNamespacesRoute(c.Resolve<ThreadedCommentWriterContext>(),
            c.Resolve<XmlNamespaceService>()));
        container.Register(c => new ThreadedCommentParagraphUnitRoute(c.Resolve<ThreadedCommentWriterContext>()));
        container.Register(c => new ThreadedCommentMarkupDataVisitor(c.Resolve<MarkupWriterContext>(), c.Resolve<ThreadedCommentWriterContext>(),
            c.Resolve<XlsxTextConversionService>(), c.Resolve<TextToAbstractMarkupDataConverter>(), c.Resolve<QuickTagMetadataRepository>(),
            c.Resolve<IQuickInsertDefinitionsManager>()));
        // Shares its IGuidGenerator with ThreadedCommentsWriter, because both resolve the
        // single-instance generator registered below.
        container.Register(c => new PersonsWriterContext(c.Resolve<IGuidGenerator>())).AsSingleInstance();
        container.Register<IGuidGenerator>(_ => new GuidGenerator()).AsSingleInstance();
        container.Register(
            c => new ThreadedCommentsWriter(c.Resolve<ExcelWriterContext>(),
                c.Resolve<ThreadedCommentWriterContext>(), c.Resolve<ThreadedCommentMarkupDataVisitor>(),
                c.Resolve<IFileService>(),
                c.Resolve<ThreadedCommentsContext>(), c.Resolve<ActiveContentParagraphService>(),
                c.Resolve<XlsxTextConversionService>(), c.Resolve<RelationshipsFileProcessor>(),
                c.Resolve<WorksheetWriterContext>(), c.Resolve<PersonsWriterContext>(),
                c.Resolve<IGuidGenerator>()));
    }
}
