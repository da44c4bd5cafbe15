using System.Collections.Generic;
using System.Linq;
using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Tells which masters the pages use: those of which a shape of a page (or of one of its groups) is an
    /// instance. Their text shows in the instances that have none of their own.
    /// </summary>
    internal class UsedMasterService
    {
        public IList<Master> GetUsedMasters(Diagram diagram)
        {
            var usedMasterShapes = new HashSet<Shape>();
            foreach (Page page in diagram.Pages)
            {
                CollectMasterShapes(page.Shapes, usedMasterShapes);
            }

            return diagram.Masters.Cast<Master>().Where(master => ContainsAny(master.Shapes, usedMasterShapes)).ToList();
        }

        private static void CollectMasterShapes(ShapeCollection shapes, HashSet<Shape> usedMasterShapes)
        {
            foreach (Shape shape in shapes)
            {
                if (shape.MasterShape != null)
                {
                    usedMasterShapes.Add(shape.MasterShape);
                }

                CollectMasterShapes(shape.Shapes, usedMasterShapes);
            }
        }

        private static bool ContainsAny(ShapeCollection shapes, HashSet<Shape> usedMasterShapes)
        {
            return shapes.Cast<Shape>().Any(shape => usedMasterShapes.Contains(shape) || ContainsAny(shape.Shapes, usedMasterShapes));
        }
    }
}
