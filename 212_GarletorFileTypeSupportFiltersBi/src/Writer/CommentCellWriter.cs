using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Writer
{
    /// <summary>
    /// Adds the comments made on a paragraph unit (on the unit or in its text) to its comment cell, each on a line
    /// of its own after the text the cell holds. The comment the parser read from the cell came in as the author
    /// "automatic"'s and is not written again.
    /// </summary>
    internal class CommentCellWriter
    {
        private const string ImportedCommentAuthor = "automatic";

        private readonly IWriterContext _writerContext;
        private readonly CommentsWriterService _commentsWriterService;

        public CommentCellWriter(IWriterContext writerContext, CommentsWriterService commentsWriterService)
        {
            _writerContext = writerContext;
            _commentsWriterService = commentsWriterService;
        }

        public void Write(ParagraphUnitFound message)
        {
            var paragraphUnit = message.ParagraphUnit;
            if (!paragraphUnit.DefaultContextContainsMetadata("Comment cell"))
            {
                return;
            }

            var newComments = Comments(paragraphUnit)
                .Where(comment => comment.Author != ImportedCommentAuthor && !string.IsNullOrEmpty(comment.Text))
                .Select(comment => comment.Text)
                .ToList();
            if (newComments.Count == 0)
            {
                return;
            }

            var commentCell = _writerContext.GetOrCreateCell(paragraphUnit.GetDefaultContextMetadata("Comment cell"));
            _commentsWriterService.AddContentInSharedStringTable(_writerContext.SharedStringTable, commentCell, string.Join(" \r\n", newComments));
        }

        private static IEnumerable<IComment> Comments(IParagraphUnit paragraphUnit)
        {
            var unitComments = paragraphUnit.Properties.Comments?.Comments ?? Enumerable.Empty<IComment>();
            var markerComments = paragraphUnit.Source.AllSubItems.Concat(paragraphUnit.Target.AllSubItems)
                .OfType<ICommentMarker>()
                .SelectMany(marker => marker.Comments?.Comments ?? Enumerable.Empty<IComment>());
            return unitComments.Concat(markerComments);
        }
    }
}
