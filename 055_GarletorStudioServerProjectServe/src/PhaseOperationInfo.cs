/*
 * Sends a comment with a list of file-to-phase pairs. It does not derive from
 * ExtensibleDataObjectBase, so unknown incoming members are dropped.
 */
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
	[DataContract(Name = "PhaseOperationInfo", Namespace = ProjectServerXsd.ProjectServer2014Namespace, IsReference = true)]
	public class PhaseOperationInfo
	{
		[DataMember]
        public string Comment { get; set; }
		
		[DataMember]
        public LanguageFilePhaseInfo[] LanguageFilePhases { get; set; }
	}
}
