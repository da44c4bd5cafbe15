/*
 * Looks up a cloud file's CRC or its full metadata by project ID and file ID; unlike the metadata
 * field, GetCrc returns a non-nullable uint.
 */
using System;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    public interface ICloudMetadataProvider
    {
        uint GetCrc(Guid projectId, Guid fileId);

        ICloudFileMetadata GetMetaData(Guid projectId, Guid fileId);
    }
}
