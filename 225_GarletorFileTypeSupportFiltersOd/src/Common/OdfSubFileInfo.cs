namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
    /// <summary>
    /// One XML part of an unpacked package: which part it is and where it lies on disk.
    /// </summary>
    public class OdfSubFileInfo
    {
        public OdfSubFileInfo(OdfSubFiles subFile, string filePath)
        {
            SubFile = subFile;
            FilePath = filePath;
        }

        public OdfSubFiles SubFile { get; }

        public string FilePath { get; }
    }
}
