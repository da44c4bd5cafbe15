/*
 * Runs after a slide is parsed: it finds that slide's modern comments part through the slide's
 * relationships and hands it to ModernCommentListParser. Hidden slides are skipped, but this is
 * judged from PresentationContext.CurrentSlide rather than from the PostProcessSlide argument, so
 * the context must already point at the slide being post-processed.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
	internal class ProcessModernCommentsRoute : IRoute<PostProcessSlide>
	{
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
		private readonly ModernCommentListParser _commentListParser;
		private readonly PresentationContext _presentationContext;

		public ProcessModernCommentsRoute(RelationshipsFileProcessor relationshipsFileProcessor, ModernCommentListParser commentListParser, PresentationContext presentationContext)
		{
			_relationshipsFileProcessor = relationshipsFileProcessor;
			_commentListParser = commentListParser;
			_presentationContext = presentationContext;
		}

		public bool CanHandle(PostProcessSlide postProcessSlide)
		{
			return false == _presentationContext.CurrentSlide.IsHidden;
		}

		public void Handle(PostProcessSlide postProcessSlide)
		{
			// Relationships are read for the slide's own path, taken from the message's Reference.
			var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(postProcessSlide.Reference.SlidePath);

			// Only the first relationship of the modern comments type is used; if the slide has
			// none, FirstOrDefault yields null and that null is still passed to Process.
			var commentListRelationship = relationships.OfTypes(new[] { "http://schemas.microsoft.com/office/2018/10/relationships/comments" }).FirstOrDefault();

			_commentListParser.Process(commentListRelationship);
		}
	}
}
