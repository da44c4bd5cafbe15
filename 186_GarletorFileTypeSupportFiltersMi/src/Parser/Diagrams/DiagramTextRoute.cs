/*
 * Prepares text formatting when a diagram text element opens. It takes the slide's default text
 * styles, lets the font reference of the illustration currently being processed override them when
 * one exists, and passes the result to the drawing formatting context. The route keeps no state of
 * its own; all of it comes from the three injected services.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramTextRoute : IRoute<Entity>
	{
		private readonly DrawingFormattingContext _drawingFormattingContext;
		private readonly IllustrationProcessorContext _illustrationProcessorContext;
		private readonly SlideContentLocator _slideContentLocator;

		public DiagramTextRoute(DrawingFormattingContext drawingFormattingContext, 
			SlideContentLocator slideContentLocator, 
			IllustrationProcessorContext illustrationProcessorContext)
		{
			_drawingFormattingContext = drawingFormattingContext;
			_slideContentLocator = slideContentLocator;
			_illustrationProcessorContext = illustrationProcessorContext;
		}

		public bool CanHandle(Entity entity)
		{
			// The full qualified name dgm:t is compared, so the same element under another prefix
			// does not match. End tags are skipped, so formatting is prepared once for each
			// opening text element.
			if(entity.Name != "dgm:t" || entity.IsEndTag())
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			InheritDefaultTextStylesFormatting();
		}

		private void InheritDefaultTextStylesFormatting()
		{
			var defaulTextStyles = _slideContentLocator.GetDefaulTextStyles();
			var textListStyles = OverrideWithFontReference(defaulTextStyles);
			_drawingFormattingContext.PrepareNewFormatting(textListStyles);
		}

		private Core.Illustrations.TextListStyles OverrideWithFontReference(Core.Illustrations.TextListStyles textListStyles)
		{
			// An illustration must be in progress, because its FontReference is read directly. A
			// null FontReference leaves the default styles unchanged.
			var fontReference = _illustrationProcessorContext.CurrentlyProcessedIllustration.FontReference;
			return fontReference != null ? textListStyles.OverrideWithFontReference(fontReference) : textListStyles;
		}
	}
}
