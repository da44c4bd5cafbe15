/*
 * Pairs a file id with an operation id and is returned by InitiateProjectFileUpdate. It is neither
 * reference-tracked nor extensible.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [DataContract(Name = "FileVersionUploadInfo", Namespace = ProjectServerXsd.NoNameSpace)]
    public class FileVersionUploadInfo
    {
        [DataMember]
        public Guid FileId{get;set;}

        [DataMember]
        public Guid FileOperationId { get; set; }
    }
}
