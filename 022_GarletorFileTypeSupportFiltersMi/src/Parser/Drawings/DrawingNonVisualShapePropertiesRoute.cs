/*
 * Marks the shape being read as a text box in the drawing context when its non-visual shape
 * properties say so. The route reacts to start and empty tags, since the attribute sits on the
 * opening tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    /// <summary>
    /// Reads the non-visual shape properties of a shape (cNvSpPr): a shape marked as a text box
    /// (txBox) is one.
    /// </summary>
    internal class DrawingNonVisualShapePropertiesRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public DrawingNonVisualShapePropertiesRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("cNvSpPr") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            var textBox = entity.GetAttributeValue("txBox");
            // The attribute is an XML boolean, written "1" or "true". Any other value, a "0", a
            // "false" or a missing attribute, leaves the type as it was.
            if (textBox == "1" || textBox == "true")
            {
                _drawingContext.SetType(IllustrationType.TextBox);
            }
        }
    }
}
