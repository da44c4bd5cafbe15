/*
 * Routes each element gathered from a sheet's grid to the processor for its kind. The elements
 * call back into the matching Visit method (Table.AcceptVisitor calls VisitTable, for instance),
 * and each Visit method forwards to one injected processor. Notes are the exception: VisitComment
 * reads them itself, by setting the shared CommentTextContext and publishing the note's entities
 * through a dispatcher built for that note. Graphic frames and groups get the visitor itself, so
 * their processors can send the elements they hold back through it. Headers and footers each give
 * three marginals to the one MarginalsProcessor.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
    /// <summary>
    /// Outputs the elements gathered in the grid of the sheet being read, in the grid's order
    /// (header, the elements by their top left cell, footer): each kind goes to its processor.
    /// </summary>
    internal class SheetVisitor
    {
        /// <summary>
        /// Used here only to ask whether a note's cell is left out.
        /// </summary>
        private readonly ExcelParserContext _excelParserContext;
        private readonly CellProcessor _cellProcessor;
        private readonly ThreadedCommentProcessor _threadedCommentProcessor;
        /// <summary>
        /// Applied to a new Dispatcher for every note, so no dispatcher is shared between notes.
        /// </summary>
        private readonly CommentDispatcherConfiguration _commentDispatcherConfiguration;
        /// <summary>
        /// Shared state: VisitComment writes the cell and author of the note being read here before
        /// publishing its entities.
        /// </summary>
        private readonly CommentTextContext _commentTextContext;
        /// <summary>
        /// Used to find a note's author: first the author id mapped to the note's cell, then the
        /// author for that id.
        /// </summary>
        private readonly CommentsContext _commentsContext;
        private readonly DataValidationProcessor _dataValidationProcessor;
        private readonly GraphicFrameProcessor _graphicFrameProcessor;
        private readonly GroupProcessor _groupProcessor;
        private readonly IllustrationWithTextBoxProcessor _illustrationWithTextBoxProcessor;
        private readonly IllustrationWithoutTextBoxProcessor _illustrationWithoutTextBoxProcessor;
        private readonly PivotTableProcessor _pivotTableProcessor;
        private readonly SignatureLineProcessor _signatureLineProcessor;
        private readonly TableColumnHeaderProcessor _tableColumnHeaderProcessor;
        private readonly TableProcessor _tableProcessor;
        private readonly HyperlinksProcessor _hyperlinksProcessor;
        private readonly MarginalsProcessor _marginalsProcessor;

        /// <summary>
        /// Takes one processor per element kind plus the comment contexts; each is stored as given,
        /// with no null checks.
        /// </summary>
        public SheetVisitor(ExcelParserContext excelParserContext, CellProcessor cellProcessor,
            ThreadedCommentProcessor threadedCommentProcessor, CommentDispatcherConfiguration commentDispatcherConfiguration,
            CommentTextContext commentTextContext, CommentsContext commentsContext, DataValidationProcessor dataValidationProcessor,
            GraphicFrameProcessor graphicFrameProcessor, GroupProcessor groupProcessor,
            IllustrationWithTextBoxProcessor illustrationWithTextBoxProcessor,
            IllustrationWithoutTextBoxProcessor illustrationWithoutTextBoxProcessor, PivotTableProcessor pivotTableProcessor,
            SignatureLineProcessor signatureLineProcessor, TableColumnHeaderProcessor tableColumnHeaderProcessor,
            TableProcessor tableProcessor, HyperlinksProcessor hyperlinksProcessor, MarginalsProcessor marginalsProcessor)
        {
            _excelParserContext = excelParserContext;
            _cellProcessor = cellProcessor;
            _threadedCommentProcessor = threadedCommentProcessor;
            _commentDispatcherConfiguration = commentDispatcherConfiguration;
            _commentTextContext = commentTextContext;
            _commentsContext = commentsContext;
            _dataValidationProcessor = dataValidationProcessor;
            _graphicFrameProcessor = graphicFrameProcessor;
            _groupProcessor = groupProcessor;
            _illustrationWithTextBoxProcessor = illustrationWithTextBoxProcessor;
            _illustrationWithoutTextBoxProcessor = illustrationWithoutTextBoxProcessor;
            _pivotTableProcessor = pivotTableProcessor;
            _signatureLineProcessor = signatureLineProcessor;
            _tableColumnHeaderProcessor = tableColumnHeaderProcessor;
            _tableProcessor = tableProcessor;
            _hyperlinksProcessor = hyperlinksProcessor;
            _marginalsProcessor = marginalsProcessor;
        }

        /// <summary>
        /// The threaded comments of the cell that are not extracted themselves are read first, so
        /// that the cell's paragraph unit carries them.
        /// </summary>
        public void VisitCell(Cell cell)
        {
            _threadedCommentProcessor.ProcessStudioComment(cell);
            _cellProcessor.ProcessCell(cell);
        }

        /// <summary>
        /// A note (legacy comment) of a cell that is not left out: its text is read, and output
        /// when comments are extracted.
        /// </summary>
        public void VisitComment(Comment comment)
        {
            // A note whose top left cell is left out is dropped whole: nothing is set on the
            // contexts and no entity is published.
            if (_excelParserContext.IsNonTranslatable(comment.TopLeftCellReference))
            {
                return;
            }

            // Both values are set before any entity is published and are not cleared afterwards,
            // so they stay in place until the next note overwrites them.
            _commentTextContext.CurrentCellReference = comment.TopLeftCellReference;
            var authorId = _commentsContext.GetMappingCellReferenceToAuthorId(comment.TopLeftCellReference);
            // With no author id mapped to the cell, the author is set to null rather than keeping
            // the previous note's author.
            _commentTextContext.CurrentCommentAuthor = authorId.HasValue ? _commentsContext.GetCommentAuthor(authorId.Value) : null;
            // A new dispatcher for each note is configured from scratch, then fed the note's
            // entities in their order.
            var dispatcher = new Dispatcher();
            _commentDispatcherConfiguration.Configure(dispatcher);
            foreach (var entity in comment.Entities)
            {
                dispatcher.Publish(entity);
            }
        }

        public void VisitThreadedComment(ThreadedComment threadedComment)
        {
            _threadedCommentProcessor.ProcessThreadedComment(threadedComment);
        }

        public void VisitDataValidation(DataValidation dataValidation)
        {
            _dataValidationProcessor.ProcessDataValidation(dataValidation);
        }

        public void VisitGraphicFrame(GraphicFrame graphicFrame)
        {
            // Passes this visitor so the processor can visit what the frame holds through the same
            // Visit methods.
            _graphicFrameProcessor.ProcessGraphicFrame(graphicFrame, this);
        }

        public void VisitGroup(Group group)
        {
            // As with graphic frames, the visitor is handed on so the group's members can be
            // visited by it in turn.
            _groupProcessor.ProcessGroup(group, this);
        }

        public void VisitIllustrationWithTextBox(IllustrationWithTextBox illustrationWithTextBox)
        {
            _illustrationWithTextBoxProcessor.ProcessIllustrationWithTextBox(illustrationWithTextBox);
        }

        public void VisitIllustrationWithoutTextBox(IllustrationWithoutTextBox illustrationWithoutTextBox)
        {
            _illustrationWithoutTextBoxProcessor.ProcessIllustrationWithoutTextBox(illustrationWithoutTextBox);
        }

        public void VisitPivotTable(PivotTable pivotTable)
        {
            _pivotTableProcessor.Process(pivotTable);
        }

        public void VisitSignature(SignatureLine signatureLine)
        {
            _signatureLineProcessor.Process(signatureLine);
        }

        public void VisitTableColumnHeader(TableColumnHeader tableColumnHeader)
        {
            // A table's column header goes to its own processor, apart from the table itself,
            // which VisitTable sends to TableProcessor.
            _tableColumnHeaderProcessor.ProcessTable(tableColumnHeader);
        }

        public void VisitTable(Table table)
        {
            _tableProcessor.ProcessTable(table);
        }

        public void VisitHyperlink(Hyperlink hyperlink)
        {
            _hyperlinksProcessor.Process(hyperlink);
        }

        public void VisitHeader(Header header)
        {
            // Three marginals per header, in the order first page, odd pages, even pages, each
            // passed with its constant as label.
            _marginalsProcessor.ProcessMarginal(MarginalsConstants.FirstHeader, header.FirstHeader);
            _marginalsProcessor.ProcessMarginal(MarginalsConstants.OddHeader, header.OddHeader);
            _marginalsProcessor.ProcessMarginal(MarginalsConstants.EvenHeader, header.EvenHeader);
        }

        public void VisitFooter(Footer footer)
        {
            // The footer follows the same order as the header: first, odd, then even.
            _marginalsProcessor.ProcessMarginal(MarginalsConstants.FirstFooter, footer.FirstFooter);
            _marginalsProcessor.ProcessMarginal(MarginalsConstants.OddFooter, footer.OddFooter);
            _marginalsProcessor.ProcessMarginal(MarginalsConstants.EvenFooter, footer.EvenFooter);
        }
    }
}
