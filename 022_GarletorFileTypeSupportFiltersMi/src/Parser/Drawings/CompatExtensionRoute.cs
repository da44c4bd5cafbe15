/*
 * Marks the current drawing as a form control when a compatExt element appears, and keeps its spid
 * attribute in DrawingContext as the legacy shape id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class CompatExtensionRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public CompatExtensionRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("compatExt"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // There is no tag-kind check, so this runs for start and end tags alike, and the type
            // is set to FormControl either way.
            _drawingContext.LegacyShapeId = entity.GetAttributeValue("spid");
            _drawingContext.SetType(IllustrationType.FormControl);
        }
    }
}
