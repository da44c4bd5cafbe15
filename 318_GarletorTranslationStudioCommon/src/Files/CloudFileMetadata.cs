/*
 * Holds one cloud file's metadata. CrcValue stays null unless set, and
 * CloudMetadataProvider.GetMetaData does not set it.
 */
using System;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Files
{
    public class CloudFileMetadata : ICloudFileMetadata
    {
        public Guid Id { get; set; }

        public int Version { get; set; }

        public string Origin { get; set; }

        public string TimeStamp { get; set; }

        public uint? CrcValue { get; set; }
    }
}
