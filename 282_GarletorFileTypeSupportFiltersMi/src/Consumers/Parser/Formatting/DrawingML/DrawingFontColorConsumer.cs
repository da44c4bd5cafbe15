/*
 * Applies a DrawingML font colour to the last formatting placeholder recorded in the formatting
 * context, storing it as hex RGB text-colour metadata.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting.DrawingML
{
	internal class DrawingFontColorConsumer
	{
		readonly FormattingProcessingContext _formattingContext;
		readonly DrawingFontColorService _drawingFontColorService;

		public DrawingFontColorConsumer(FormattingProcessingContext formattingContext, 
			DrawingFontColorService drawingFontColorService)
		{
			_formattingContext = formattingContext;
			_drawingFontColorService = drawingFontColorService;
		}

		public virtual void Consume(Entity entity)
		{
			IPlaceholderTag placeholder = _formattingContext.LastFormattingPlaceholder;
			// With no placeholder there is nothing to attach the colour to, so the entity is
			// skipped before the colour service runs.
			if (placeholder == null) return;

			var colorRgbHexValue = _drawingFontColorService.DetermineRgbHexColor(entity);
			// A null or empty result leaves any colour already on the placeholder unchanged.
			if (!string.IsNullOrEmpty(colorRgbHexValue))
			{
				placeholder.Properties.SetMetaData(TextColor.Name, colorRgbHexValue);
			}
		}
	}
}
