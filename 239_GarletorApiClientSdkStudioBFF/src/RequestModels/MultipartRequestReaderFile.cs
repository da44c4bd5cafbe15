/*
 * Carries one file as a readable stream together with its file name and GUID identifier.
 */
using System.IO;

namespace Garletor.ApiClientSdk.StudioBFF.RequestModels
{
    public class MultipartRequestReaderFile
    {
        public Stream Body { get; set; }
        
        public string FileName { get; set; }
        
        public System.Guid FileId { get; set; }
    }
}
