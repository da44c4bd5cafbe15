using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer
{
	/// <summary>
	/// Adds comment handling to the common text extraction so that comment boxes and their text can
	/// be translated.
	/// </summary>
	internal class PowerPointTextExtractorVisitor : CommonTextExtractorVisitor
	{
		private readonly CommentsProcessor _commentsProcessor;
		private readonly ModernCommentsProcessor _modernCommentsProcessor;

		public PowerPointTextExtractorVisitor(CommentsProcessor commentsProcessor, ModernCommentsProcessor modernCommentsProcessor)
		{
			_commentsProcessor = commentsProcessor;
			_modernCommentsProcessor = modernCommentsProcessor;
		}
		/// <summary>
		/// Both processors receive every marker, because a presentation may hold comments in either
		/// form.
		/// </summary>
		public override void VisitCommentMarker(ICommentMarker commentMarker)
		{
			// For PowerPoint we need to process the comment markers to ensure all comment boxes
			//along with their associated inline text are translatable and writable
			_commentsProcessor.ProcessCommentMarker(commentMarker);
			// Visiting the children afterwards keeps the marked text in the extracted output.
			_modernCommentsProcessor.ProcessCommentMarker(commentMarker);

			// NB - We must visit children! Otherwise the comment marker children will not be found for translation.
			base.VisitChildren(commentMarker);
		}

	}
}
