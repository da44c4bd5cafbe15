/*
 * Emits threaded comment text for cells by publishing each comment's entities through a freshly
 * configured dispatcher. ProcessStudioComment looks up a cell's stored comments in the current
 * comment file and feeds each one through ProcessThreadedComment.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class ThreadedCommentProcessor
    {
        private readonly ThreadedCommentDispatcherConfiguration _dispatcherConfiguration;
        private readonly ExcelParserContext _parserContext;
        private readonly ThreadedCommentTextContext _threadedCommentTextContext;
        private readonly ThreadedCommentsContext _threadedCommentsContext;

        public ThreadedCommentProcessor(ThreadedCommentDispatcherConfiguration dispatcherConfiguration,
            ExcelParserContext parserContext,
            ThreadedCommentTextContext threadedCommentTextContext,
            ThreadedCommentsContext threadedCommentsContext)
        {
            _dispatcherConfiguration = dispatcherConfiguration;
            _parserContext = parserContext;
            _threadedCommentTextContext = threadedCommentTextContext;
            _threadedCommentsContext = threadedCommentsContext;
        }

        public void ProcessThreadedComment(ThreadedComment threadedComment)
        {
            // The current cell is set even when the cell turns out to be non-translatable below,
            // so the text context still points at this cell afterwards.
            _threadedCommentTextContext.CurrentCellReference = threadedComment.TopLeftCellReference;

            var dispatcher = new Dispatcher();
            _dispatcherConfiguration.Configure(dispatcher);

            // A non-translatable cell ends here, so none of its comment entities reach the
            // dispatcher.
            if (_parserContext.IsNonTranslatable(threadedComment.TopLeftCellReference))
            {
                return;
            }

            foreach (var entity in threadedComment.Entities)
            {
                dispatcher.Publish(entity);
            }
        }

        public void ProcessStudioComment(Grid.Cell cell)
        {
            var extractCommentsForTranslation = _parserContext.Settings.CommonSettings.ExtractCommentsForTranslation;
            // This path runs only when extracting comments for translation is switched off; when
            // it is on, the method returns at once.
            if (extractCommentsForTranslation)
            {
                return;
            }

            var currentCommentFile = _threadedCommentsContext.CurrentCommentFile;
            if (string.IsNullOrEmpty(currentCommentFile))
            {
                return;
            }

            var comments = _threadedCommentsContext.GetOriginalComments(currentCommentFile, cell.TopLeftCellReference);
            if (comments.Count == 0)
            {
                return;
            }

            foreach (var threadedCommentEntities in comments)
            {
                // Each stored comment becomes its own threaded comment at this cell's top-left
                // reference, so a cell with two stored comments publishes two entity sequences in
                // turn.
                var threadedComment = new ThreadedComment { TopLeftCellReference = cell.TopLeftCellReference, Entities = threadedCommentEntities };
                ProcessThreadedComment(threadedComment);
            }
        }
    }
}
