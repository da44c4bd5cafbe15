/*
 * Pairs a language file id with a project phase id. PhaseOperationInfo sends these as a list.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
	[DataContract(Name = "LanguageFilePhaseInfo", Namespace = ProjectServerXsd.ProjectServer2014Namespace, IsReference = true)]
	public class LanguageFilePhaseInfo : ExtensibleDataObjectBase
	{
		[DataMember]
        public int ProjectPhaseId { get; set; }
		
		[DataMember]
        public Guid LanguageFileId { get; set; }
	}
}
