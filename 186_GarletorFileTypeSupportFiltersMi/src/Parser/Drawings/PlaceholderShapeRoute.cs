using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Reads which placeholder of the layout or master the shape being read fills (p:ph): its
    /// type, an object placeholder when none is given, and its index, 0 when none is given.
    /// </summary>
    internal class PlaceholderShapeRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public PlaceholderShapeRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("ph") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            var type = entity.GetAttributeByLocalName("type").Value;
            _drawingContext.SetPlaceholderShapeType(Enum.TryParse(type, out PlaceholderShapeType placeholderShapeType)
                ? placeholderShapeType
                : PlaceholderShapeType.obj);

            var index = entity.GetAttributeByLocalName("idx").Value;
            _drawingContext.SetPlaceholderShapeIndex(uint.TryParse(index, NumberStyles.Integer, CultureInfo.InvariantCulture, out var placeholderIndex)
                ? placeholderIndex
                : 0);
        }
    }
}
