/*
 * Bundles an upload stream with an optional file name and content type. The shorter constructors
 * pass null for whichever value is omitted, and all three values are fixed after construction.
 */
using System.IO;

namespace Garletor.ApiClientSdk.Core.Models
{
    public class FileParameter
    {
        public FileParameter(Stream data) : this(data, null, null)
        {
        }

        public FileParameter(Stream data, string fileName) : this(data, fileName, null)
        {
        }

        public FileParameter(Stream data, string fileName, string contentType)
        {
            Data = data;
            FileName = fileName;
            ContentType = contentType;
        }

        public Stream Data { get; private set; }

        public string FileName { get; private set; }

        public string ContentType { get; private set; }
    }
}
