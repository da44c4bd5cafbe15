/*
 * Data contracts for per-file metadata: an item holding an Id, a Version number, an origin string,
 * a time stamp kept as text, an unsigned CRC value and a document path, plus a list written as
 * FilesMetadata with one FileMetadata element per entry. Undeclared elements on an item are kept
 * in ExtensionData.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Settings;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "FileMetadata")]
    public sealed class FileMetadataItem : IExtensibleDataObject
    {
        [DataMember(Name = "Id")]
        public Guid Id { get; set; }

        [DataMember(Name = "Version")]
        public int Version { get; set; }

        [DataMember(Name = "Origin")]
        public String Origin { get; set; }

        /// <summary>
        /// The time stamp is stored as a plain string, so its format is whatever the writer used;
        /// nothing here parses or checks it.
        /// </summary>
        [DataMember(Name = "TimeStamp")]
        public string TimeStamp { get; set; }

        [DataMember(Name = "CrcValue")]
        public uint CrcValue { get; set; }

        [DataMember(Name = "OriginalBcmDocumentPath")]
        public string OriginalBcmDocumentPath { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }

    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "FilesMetadata", ItemName = "FileMetadata")]
    public class FileMetadataItemList : List<FileMetadataItem>
    {
    }
}
