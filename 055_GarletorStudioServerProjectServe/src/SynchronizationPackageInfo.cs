/*
 * Serialized under the contract name "SynchronizationInfo", not the class name. Explicit Orders
 * put Validity before the optional new package timestamp.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
	[DataContract(Name = "SynchronizationInfo", Namespace = ProjectServerXsd.ProjectServer2011Namespace, IsReference = true)]
	public class SynchronizationPackageInfo : ExtensibleDataObjectBase
	{
        [DataMember(Order = 0)]
        public ServerProjectValidity Validity { get; set; }
        [DataMember(Order = 1)]
        public DateTime? NewPackageTimeStamp { get; set; }
    }
}
