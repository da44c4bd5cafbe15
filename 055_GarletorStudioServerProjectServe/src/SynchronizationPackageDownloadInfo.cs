/*
 * Reply of InitiateSynchronizationDataDownload, in the 2010 namespace unlike most contracts here.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [DataContract(Name = "SynchronizationPackageDownloadInfo", Namespace = ProjectServerXsd.ProjectServer2010NamespaceUri, IsReference = true)]
    public class SynchronizationPackageDownloadInfo : ExtensibleDataObjectBase
    {
        [DataMember]
        public SynchronizationPackageInfo PackageInfo { get; set; }

        /// <summary>
        /// Nullable, so a reply can carry package info without an operation id.
        /// </summary>
        [DataMember]
        public Guid? OperationId { get; set; }
    }
}
