using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Force.Crc32;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Files
{
    /// <summary>
    /// Reads cloud document data for one project file through the StudioBFF service and exposes
    /// synchronous methods around its async calls.
    /// </summary>
    public class CloudMetadataProvider : ICloudMetadataProvider
    {
        private readonly IStudioBFFService _studioBFFService;

        public CloudMetadataProvider(IStudioBFFService studioBFFService)
        {
            _studioBFFService = studioBFFService;
        }
        public uint GetCrc(Guid projectId, Guid fileId)
        {
            // Starting the async call on the thread pool and blocking on the unwrapped task keeps
            // the wait from depending on the caller's synchronization context.
            var bcmDocument = Task.Factory.StartNew(() =>
            _studioBFFService.GetBcmDocumentAsync(projectId.ToString(), fileId.ToString())).Unwrap().GetAwaiter().GetResult();

            var encoding = new UTF8Encoding();

            var bytes = encoding.GetBytes(bcmDocument);
            // Computes a CRC-32C checksum over the UTF-8 bytes of the document text, so the value
            // depends on the exact string returned.
            return Crc32CAlgorithm.Compute(bytes);
        }
        public ICloudFileMetadata GetMetaData(Guid projectId, Guid fileId)
        {
            var bcmDocument = Task.Factory.StartNew(() =>
            _studioBFFService.GetBcmDocumentsMetaDataAsync(projectId.ToString(), new[] { fileId.ToString() }, false, false)).Unwrap().GetAwaiter().GetResult();
            // Only one file id is requested, so the first item is taken. If no item comes back,
            // the result keeps default values: an empty Guid, version 0 and null strings.
            var metaData = bcmDocument.Items.FirstOrDefault();

            var res = new CloudFileMetadata();
            if (metaData != null)
            {
                res.Id = fileId;
                res.Version = metaData.Version;
                res.Origin = metaData.Origin;
                res.TimeStamp = metaData.TimeStamp;
            }
            return res;
        }
    }
}
