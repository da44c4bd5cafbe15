/*
 * Turns each line break element into one placeholder in the drawing text, with the line feed it
 * replaces held in the placeholder's special character metadata.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Puts a placeholder for a line break (a:br) into the drawing text; it stands for a line feed,
    /// which the writer writes back as a break.
    /// </summary>
    internal class BreakRoute : IRoute<Entity>
    {
        private const string LineFeed = "\n";
        private readonly DrawingTextContext _drawingTextContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public BreakRoute(DrawingTextContext drawingTextContext, GarletorFrameworkService garletorFrameworkService)
        {
            _drawingTextContext = drawingTextContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are refused, so a break written as a start and end tag pair yields one
            // placeholder, not two.
            return entity.LocalNameIs("br") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            // The tag content and display text mark the break for display, while the metadata
            // under the special character key carries the line feed.
            var placeholder = _garletorFrameworkService.CreatePlaceholder("<br/>");
            placeholder.Properties.DisplayText = "br";
            placeholder.Properties.SetMetaData(SharedSpecialCharactersConstants.SpecialCharacterPlaceholderMetaKey, LineFeed);
            _drawingTextContext.Add(placeholder);
        }
    }
}
