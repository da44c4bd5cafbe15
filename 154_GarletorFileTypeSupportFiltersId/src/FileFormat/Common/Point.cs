namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    /// <summary>
    /// A point of a spread in points, as the layout XML gives its coordinates.
    /// </summary>
    public struct Point
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
