/*
 * Two point locations; TopLeft is 0 and BottomRight is 1 by default.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    public enum PointLocation
    {
        TopLeft,
        BottomRight
    }
}
