/*
 * Exposes a read-only placement: two (X, Y) coordinate pairs and a rotation amount, each a double.
 */
namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.ShapeOrder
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
