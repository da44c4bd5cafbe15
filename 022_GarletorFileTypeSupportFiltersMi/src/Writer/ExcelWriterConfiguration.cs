/*
 * Registers sixteen routes for ParagraphUnitFound messages on the dispatcher, resolving each one
 * from the container when Configure runs. DocumentPropertyParagraphUnitRoute, for example, only
 * stores the units it accepts in XlsxDocumentPropertiesWriterContext and writes nothing itself. So
 * the stored units reach the output only if the code that later writes the parts reads that same
 * context instance from the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SignatureLines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables.Slicers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer
{
    /// <summary>
    /// Registers the routes the writer offers each paragraph unit to as it comes: each keeps
    /// what its part needs of the units of its kind, for the part writers to write later.
    /// </summary>
    internal class ExcelWriterConfiguration : IDispatcherConfiguration
    {
        /// <summary>
        /// The container builds every route registered here, so each route's dependencies are
        /// whatever the container has registered for them.
        /// </summary>
        private readonly Container _container;

        public ExcelWriterConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // Every registration uses the same message type. Each route therefore decides through
            // its own CanHandle which units it takes, as DocumentPropertyParagraphUnitRoute does
            // by looking for its metadata key.
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<SharedStringParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<WorksheetNameParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<CommentParagraphUnitRoute>());
            // CommentMarkerFoundRoute is registered for ParagraphUnitFound messages just like the
            // routes around it.
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<CommentMarkerFoundRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ThreadedCommentParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<HyperlinkParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<MarginalsParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<DrawingParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<TableParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<TableColumnHeaderParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<TableSlicerParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<PivotTableParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<TimelinesParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<SignatureLineParagraphUnitRoute>());
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<DataValidationParagraphRoute>());
            // DocumentPropertyParagraphUnitRoute ignores units without the DocumentPropertyType
            // key. It keeps core, extended and custom property units in the properties writer
            // context.
            dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<DocumentPropertyParagraphUnitRoute>());
        }
    }
}
