namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader.MappedEntities
{
    /// <summary>
    /// A size of a control, read from its resources.
    /// </summary>
    public class MappedSize
    {
        public MappedSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}
