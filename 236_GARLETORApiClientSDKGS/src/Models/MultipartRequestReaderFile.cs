/*
 * Holds a file's content stream together with its file name.
 */
using System.IO;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class MultipartRequestReaderFile
    {
        public Stream Stream { get; set; }

        public string FileName { get; set; }
    }
}
