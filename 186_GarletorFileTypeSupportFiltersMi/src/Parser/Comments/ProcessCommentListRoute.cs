/*
 * Runs after each slide is processed and, unless the current slide is hidden, parses the comment
 * list linked to that slide. It reads the relationships of the slide part and picks the
 * relationship whose type matches either the transitional or the strict comments URI. It then
 * hands that relationship to CommentListParser.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
	internal class ProcessCommentListRoute : IRoute<PostProcessSlide>
	{
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
		private readonly CommentListParser _commentListParser;
		private readonly PresentationContext _presentationContext;

		public ProcessCommentListRoute(RelationshipsFileProcessor relationshipsFileProcessor, CommentListParser commentListParser, PresentationContext presentationContext)
		{
			_relationshipsFileProcessor = relationshipsFileProcessor;
			_commentListParser = commentListParser;
			_presentationContext = presentationContext;
		}

		/// <summary>
		/// The check reads PresentationContext.CurrentSlide rather than the PostProcessSlide
		/// argument, so it depends on the current slide still being the one that is being
		/// post-processed.
		/// </summary>
		public bool CanHandle(PostProcessSlide postProcessSlide) =>
			//When the slide is marked as hidden it is excluded from display, so do not process it.
			_presentationContext.CurrentSlide.IsHidden == false;

		public void Handle(PostProcessSlide postProcessSlide)
		{
			string slideFilePath = postProcessSlide.Reference.SlidePath;
			var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(slideFilePath);
			var commentListRelationship = relationships.GetRelationship(CommentsConstants.CommentsRelationshipTypes.ToArray());
			_commentListParser.Process(commentListRelationship);
		}
	}
}
