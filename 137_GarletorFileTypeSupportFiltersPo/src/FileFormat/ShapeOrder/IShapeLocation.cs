/*
 * Read-only shape placement: two coordinate points, X1/Y1 and X2/Y2, plus a rotation, exposed
 * through getters only.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.ShapeOrder
{
    public interface IShapeLocation
    {
        double X1Coordinate { get; }
        double Y1Coordinate { get; }
        double X2Coordinate { get; }
        double Y2Coordinate { get; }
        double DegreeOfRotation { get; }
    }
}
