using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// Ends the comment marker of a comment at the end of its range. Comments whose ranges began
    /// inside it and go on after it are closed with it and opened again after it (as new markers
    /// with the same comments), so the markers stay nested as the framework needs them.
    /// </summary>
    internal class MergeNestedDrarovexCommentsConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly CommentParserContext _commentParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public MergeNestedDrarovexCommentsConsumer(DocxParserContext docxParserContext, CommentParserContext commentParserContext,
            GarletorFrameworkService garletorFrameworkService)
        {
            _docxParserContext = docxParserContext;
            _commentParserContext = commentParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual void Consume(string commentId)
        {
            var comment = _commentParserContext.GetComment(commentId);
            if (comment == null || !IsOpen(comment))
            {
                return;
            }

            var commentsToReopen = new Stack<ICommentProperties>();
            while (_docxParserContext.ContainersCount > 0)
            {
                var container = _docxParserContext.CurrentContainer;
                _docxParserContext.ExitCurrentContainer();
                if (!(container is ICommentMarker commentMarker))
                {
                    continue;
                }

                if (ReferenceEquals(commentMarker.Comments, comment))
                {
                    break;
                }

                commentsToReopen.Push(commentMarker.Comments);
            }

            while (commentsToReopen.Count > 0)
            {
                var commentMarker = _garletorFrameworkService.CreateCommentMarker(commentsToReopen.Pop());
                _docxParserContext.AddContainerAndSetAsCurrentContainer(commentMarker);
            }
        }

        /// <summary>
        /// Whether the comment's marker is the current container or one around it.
        /// </summary>
        private bool IsOpen(ICommentProperties comment)
        {
            for (var container = _docxParserContext.CurrentContainer as IAbstractMarkupData; container != null; container = container.Parent as IAbstractMarkupData)
            {
                if (container is ICommentMarker commentMarker && ReferenceEquals(commentMarker.Comments, comment))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
