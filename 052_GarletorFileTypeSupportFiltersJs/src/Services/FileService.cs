/*
 * Implements IFileService directly on System.IO, which lets EncodingHelper's BOM check read
 * through an interface; WriteTextInFile writes using the given encoding, including any preamble
 * that encoding emits.
 */
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    internal class FileService: IFileService
    {
        public Stream Open(string path)
        {
            return File.OpenRead(path);
        }

        public FileInfo GetFileInfo(string path)
        {
            return new FileInfo(path);

        }
        public void WriteTextInFile(string filePath, string targetJson, Encoding encoding)
        {
            File.WriteAllText(filePath, targetJson, encoding);
        }
    }
}
