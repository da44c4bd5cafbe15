/*
 * Copies a DrawingML font colour onto the formatting placeholder most recently recorded in the
 * shared FormattingContext, where it is stored as TextColor metadata. DrawingFontColorService
 * works out the colour from the entity; this consumer only decides whether to store it and where.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting.DrawingML
{
    internal class DrawingFontColorConsumer
    {
        private readonly FormattingContext _formattingContext;
        private readonly DrawingFontColorService _drawingFontColorService;

        public DrawingFontColorConsumer(FormattingContext formattingContext, DrawingFontColorService drawingFontColorService)
        {
            _formattingContext = formattingContext;
            _drawingFontColorService = drawingFontColorService;
        }

        public virtual void Consume(Entity entity)
        {
            // Consume needs a placeholder created before it runs. If there is none, the entity is
            // ignored and the service is never called.
            var formattingPlaceholder = _formattingContext.LastFormattingPlaceholder;

            if (formattingPlaceholder == null)
            {
                return;
            }

            var rgbHexColor = _drawingFontColorService.DetermineRgbHexColor(entity);

            // If the service returns null or an empty string, any colour metadata already on the
            // placeholder stays as it was.
            if (!string.IsNullOrEmpty(rgbHexColor))
            {
                formattingPlaceholder.Properties.SetMetaData(TextColor.Name, rgbHexColor);
            }
        }
    }
}
