/*
 * Cloud file metadata: an ID, a version, an origin, a timestamp kept as a string, and a CRC that
 * may be null.
 */
using System;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    public interface ICloudFileMetadata
    {
        Guid Id { get; set; }

        int Version { get; set; }

        string Origin { get; set; }

        string TimeStamp { get; set; }

        uint? CrcValue { get; set; }
    }
}
