/*
 * Specializes CommentsTextFileWriter without adding members, so that modern comments get their own
 * container registration built from ModernCommentsWriterContext.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
	internal class ModernCommentsTextFileWriter : CommentsTextFileWriter
	{
		public ModernCommentsTextFileWriter(PowerPointWriterContext powerPointWriterContext,
			CommentsWriterContextBase commentsWriterContext,
			TargetFileWriter targetFileWriter) : base(powerPointWriterContext,
														commentsWriterContext,
														targetFileWriter)
		{
		}
	}
}
