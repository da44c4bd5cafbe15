// Stand-in for Aspose.Diagram's FileFormatInfo: what FileFormatUtil found a file to be.
namespace Aspose.Diagram
{
    public class FileFormatInfo
    {
        internal FileFormatInfo(FileFormatType fileFormatType)
        {
            FileFormatType = fileFormatType;
        }

        public FileFormatType FileFormatType { get; }
    }
}
