using System.Globalization;
using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Extensions
{
    internal static class ShapeCollectionExtensions
    {
        /// <summary>
        /// The shape of the collection itself (not of its groups) whose ID the text gives, or null.
        /// </summary>
        public static Shape GetShapeById(this ShapeCollection shapes, string shapeId)
        {
            if (!long.TryParse(shapeId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
            {
                return null;
            }

            foreach (Shape shape in shapes)
            {
                if (shape.ID == id)
                {
                    return shape;
                }
            }

            return null;
        }
    }
}
