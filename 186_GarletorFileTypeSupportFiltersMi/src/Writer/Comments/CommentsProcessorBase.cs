/*
 * Drives comment writing for the subclasses. It takes comments either from a comment marker or
 * from the file properties, checks the WriteStudioCommentsToTarget setting, works out the owning
 * slide id for marker comments and passes each comment to an abstract hook. Subclasses also get
 * ConvertBackward and GetAuthorInitials so that comment and author text is converted back through
 * the same service.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal abstract class CommentsProcessorBase
	{
		private readonly PptxTextConversionService _pptxTextConversionService;
		private readonly PowerPointWriterContext _powerPointWriterContext;

		protected CommentsProcessorBase(PptxTextConversionService pptxTextConversionService, PowerPointWriterContext powerPointWriterContext)
		{
			_pptxTextConversionService = pptxTextConversionService;
			_powerPointWriterContext = powerPointWriterContext;
		}
		public void ProcessCommentMarker(ICommentMarker commentMarker)
		{
			// When the setting is off, markers are ignored and no hook is called.
			if (!_powerPointWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget)
			{
				return;
			}

			IEnumerable<IComment> comments = commentMarker.Comments.Comments;
			foreach (IComment studioComment in comments)
			{
				// The slide id depends only on the marker, so every comment in this loop receives
				// the same value, even though it is looked up again for each comment.
				string slideId = GetCorrespondingSlideId(commentMarker);
				AddStudioCommentToWriterContext(studioComment, slideId);
			}
		}

		public void ProcessFileLevelComments(IFileProperties fileInfo)
		{
			// A missing comment collection or a disabled setting both end processing before
			// anything is enumerated.
			if (fileInfo.Comments == null || !_powerPointWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget)
			{
				return;
			}

			List<IComment> studioComments = fileInfo.Comments.Comments.ToList();
			// An empty collection returns here, and the hook is never called.
			if (!studioComments.Any())
			{
				return;
			}
			
			foreach (IComment studioComment in studioComments)
			{
				AddFileLevelStudioCommentsToWriterContext(studioComment);
			}
		}
		
		private string GetCorrespondingSlideId(ICommentMarker commentMarker)
		{
			// The lookup order matters. A "garletor:slide" context on the parent paragraph unit
			// wins. Otherwise the unit's default-context SlideId metadata is used, which is the
			// alt-text case. Either lookup may give null, which the hook receives as it is.
			string slideIdFromContextInfo = GetCorrespondingSlideIdFromContextInfo(commentMarker);
			if (slideIdFromContextInfo != null)
			{
				return slideIdFromContextInfo;
			}

			return GetCorrespondingSlideIdForAltText(commentMarker);
		}

		private static string GetCorrespondingSlideIdFromContextInfo(ICommentMarker commentMarker)
		{
			IList<IContextInfo> contexts = commentMarker.ParentParagraph.Parent.Properties.Contexts.Contexts;
			// Only the first matching context is used. When there is none, the null-conditional
			// yields null and the caller falls through to the alt-text lookup.
			IContextInfo contextInfo = contexts.FirstOrDefault(c => c.ContextType == "garletor:slide");
			return contextInfo?.GetMetaData("SlideId");
		}

		private static string GetCorrespondingSlideIdForAltText(ICommentMarker commentMarker)
		{
			IParagraphUnit paragraphUnit = commentMarker.ParentParagraph.Parent;
			return paragraphUnit.GetDefaultContextMetadata("SlideId");
		}

		protected string ConvertBackward(string text)
		{
			return _pptxTextConversionService.ConvertBackward(text);
		}

		protected string GetAuthorInitials(string author)
		{
			// Initials are the converted first character of the raw author name. Substring(0, 1)
			// needs at least one character, so an empty name throws ArgumentOutOfRangeException
			// and a null name throws NullReferenceException.
			return _pptxTextConversionService.ConvertBackward(author.Substring(0, 1));
		}
		
		/// <summary>
		/// Called once per marker comment, with a slide id that may be null.
		/// </summary>
		protected abstract void AddStudioCommentToWriterContext(IComment comment, string slideId);
		
		protected abstract void AddFileLevelStudioCommentsToWriterContext(IComment comment);
	}
}
