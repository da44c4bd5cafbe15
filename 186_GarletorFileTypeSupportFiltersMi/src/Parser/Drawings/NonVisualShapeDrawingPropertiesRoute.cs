/*
 * Marks the current drawing as a text box when a cNvSpPr start tag carries a txBox attribute that
 * reads as true.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class NonVisualShapeDrawingPropertiesRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public NonVisualShapeDrawingPropertiesRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
		{
			// End tags are rejected, so only the opening element can set the type.
			if (!entity.LocalNameIs("cNvSpPr") || entity.IsEndTag())
			{
				return false;
			}
			// When the attribute is missing or gives no boolean value, GetValueOrDefault yields
			// false, and the entity is left for other routes.
			return (entity.GetAttributeByName("txBox").GetBooleanValue()).GetValueOrDefault();
		}

        public void Handle(Entity entity)
        {
            _drawingContext.SetType(IllustrationType.TextBox);
        }
    }
}
