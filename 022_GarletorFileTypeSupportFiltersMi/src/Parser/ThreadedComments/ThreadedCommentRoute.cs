/*
 * Collects the entities of each threadedComment element per cell and, when comment extraction is
 * enabled, places them on the current sheet's grid. A start tag reads the ref attribute into
 * ThreadedCommentsContext.CurrentCellReference and opens a fresh entity list, which the text
 * routes then append to. The end tag closes that list and wraps it in a ThreadedComment.
 */
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    internal class ThreadedCommentRoute : IRoute<MarkupReader.Entity>
    {
        private readonly ThreadedCommentsContext _threadedCommentsContext;
        private readonly ExcelParserContext _excelParserContext;

        public ThreadedCommentRoute(ThreadedCommentsContext threadedCommentsContext, ExcelParserContext excelParserContext)
        {
            _threadedCommentsContext = threadedCommentsContext;
            _excelParserContext = excelParserContext;
        }

        public bool CanHandle(MarkupReader.Entity entity)
        {
            return entity.LocalNameIs("threadedComment");
        }

        public void Handle(MarkupReader.Entity entity)
        {
            if (entity.IsStartTag())
            {
                _threadedCommentsContext.CurrentCellReference =
                    CellReference.FromFullReference(entity.GetAttributeByName("ref").Value);
                // Must run before StoreEntity because it starts a new list for the cell. Two
                // threadedComment elements with the same ref therefore give two separate lists,
                // and later entities go into the second one.
                _threadedCommentsContext.PrepareNewCommentText();

                _threadedCommentsContext.StoreEntity(entity);
                return;
            }

            // Entities that are neither a start nor an end tag are ignored.
            if (!entity.IsEndTag())
            {
                return;
            }

            _threadedCommentsContext.StoreEntity(entity);

            var cellReference = _threadedCommentsContext.CurrentCellReference;
            var storedEntities = _threadedCommentsContext.GetStoredEntities();

            if (!storedEntities.Any())
            {
                return;
            }

            // The entities stay recorded in ThreadedCommentsContext even when extraction is off;
            // only the grid entry is skipped.
            if (!_excelParserContext.Settings.CommonSettings.ExtractCommentsForTranslation)
            {
                return;
            }

            var originalComment = new ThreadedComment
            {
                TopLeftCellReference = cellReference,
                Entities = storedEntities
            };

            _excelParserContext.CurrentSheet.Grid.StoreElement(originalComment);
        }
    }
}
