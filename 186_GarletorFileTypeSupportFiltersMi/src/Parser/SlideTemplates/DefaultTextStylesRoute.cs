/*
 * Collects the default text styles for slides. On the opening defaultTextStyle tag it resets the
 * shared DrawingFormattingContext. On the closing tag it stores that context's TextListStyles in
 * SlideContentLocator.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
	internal class DefaultTextStylesRoute : IRoute<Entity>
	{
		private readonly DrawingFormattingContext _drawingFormattingContext;
		    private readonly SlideContentLocator _slideContentLocator;

		public DefaultTextStylesRoute(DrawingFormattingContext drawingFormattingContext, SlideContentLocator slideContentLocator)
		{
			_drawingFormattingContext = drawingFormattingContext;
		    _slideContentLocator = slideContentLocator;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.LocalNameIs("defaultTextStyle");
		}

		public void Handle(Entity entity)
		{
			// Any entity that is neither a start tag nor an end tag is ignored.
			if (entity.IsStartTag())
			{
				_drawingFormattingContext.PrepareNewFormatting();
			}
			else if (entity.IsEndTag())
			{
				// Runs only at the end tag, so it sees the context as left by every entity handled
				// since PrepareNewFormatting ran at the start tag.
				_slideContentLocator.SetDefaultTextStyles(_drawingFormattingContext.TextListStyles);
			}
		}
	}
}
