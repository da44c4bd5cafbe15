using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
    /// <summary>
    /// Whether a comment of the translation can be written: WordprocessingML has no comment ranges
    /// in the text of drawings (diagrams, charts), and a comment with no text is not written.
    /// </summary>
    internal class CommentTagWritingValidationService
    {
        private readonly Func<MessageReporterService> _messageReporter;
        private bool _warningReported;

        public CommentTagWritingValidationService(Func<MessageReporterService> messageReporter)
        {
            _messageReporter = messageReporter;
        }

        public virtual bool CanWriteCommentInsideCurrentParent(IAbstractMarkupData marker)
        {
            var paragraph = marker?.ParentParagraph;
            return paragraph == null || !paragraph.CarriesContentForDiagramOrChart();
        }

        public virtual bool CanWriteUserComment(ICommentMarker marker)
        {
            return marker?.Comments != null && marker.Comments.Comments.Any(comment => !string.IsNullOrEmpty(comment.Text));
        }

        /// <summary>
        /// Reported once for the document: comments in the text of drawings are left out.
        /// </summary>
        public virtual void ReportWarningMessage()
        {
            if (_warningReported)
            {
                return;
            }

            _warningReported = true;
            _messageReporter().ReportMessage(StringResources.MessageOrigin, ErrorLevel.Warning, StringResources.UnsupportedComment);
        }
    }
}
