/*
 * Handles each comment element in a comments part. On the start tag, it reads the ref attribute
 * into the current cell reference and resets the comment text buffer. It also stores the tag and
 * records the cell's authorId. On the end tag, it stores the closing entity and gathers every
 * stored entity. It wraps them in a Comment anchored at that cell and stores it in the current
 * sheet's grid. The start and end tags share state through CommentsContext.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class CommentRoute : IRoute<Entity>
    {
        private readonly CommentsContext _commentsContext;
        private readonly ExcelParserContext _excelParserContext;

        public CommentRoute(CommentsContext commentsContext, ExcelParserContext excelParserContext)
        {
            _commentsContext = commentsContext;
            _excelParserContext = excelParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("comment");
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                // Later calls depend on this order: the current cell must be set before the
                // mapping below reads it, and before the end tag uses it.
                _commentsContext.CurrentCellReference = CellReference.FromFullReference(entity.GetAttributeByName("ref").Value);
                _commentsContext.PrepareNewCommentText();

                _commentsContext.StoreEntity(entity);
                // int.Parse throws a FormatException if authorId is not an integer.
                _commentsContext.AddMappingCellReferenceToAuthorId(_commentsContext.CurrentCellReference, int.Parse(entity.GetAttributeByName("authorId").Value));
            }
            else if (entity.IsEndTag())
            {
                _commentsContext.StoreEntity(entity);

                // This is the reference set by the matching start tag, held in shared context.
                var cellReference = _commentsContext.CurrentCellReference;
                var entities = _commentsContext.GetStoredEntities();
                // When no entities were collected, nothing is added to the grid.
                if (!entities.Any())
                    return;

                var comment = new Comment()
                {
                    TopLeftCellReference = cellReference,
                    Entities = entities
                };

                _excelParserContext.CurrentSheet.Grid.StoreElement(comment);
            }

        }
    }
}
