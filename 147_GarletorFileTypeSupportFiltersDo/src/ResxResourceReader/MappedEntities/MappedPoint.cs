namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader.MappedEntities
{
    /// <summary>
    /// A location of a control, read from its resources.
    /// </summary>
    public class MappedPoint
    {
        public MappedPoint(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }

        public int Y { get; }
    }
}
