/*
 * Groups language-file assignments under one comment and an optional due date. The per-file
 * entries are LanguageFileAssignmentInfo objects in the 2014 namespace.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
	[DataContract(Name = "AssignmentInfo", Namespace = ProjectServerXsd.ProjectServer2014Namespace, IsReference = true)]
	public class AssignmentInfo : ExtensibleDataObjectBase
	{
		[DataMember]
        public DateTime? DueDate { get; set; }
		
		[DataMember]
        public string Comment { get; set; }
		
		[DataMember]
        public LanguageFileAssignmentInfo[] LanguageFiles { get; set; }
	}
}
