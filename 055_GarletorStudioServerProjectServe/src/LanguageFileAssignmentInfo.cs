/*
 * Assigns one language file in a given project phase to a set of project users, with an optional
 * due date of its own. Instances are gathered in AssignmentInfo.LanguageFiles.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [DataContract(Name = "LanguageFileAssignmentInfo", Namespace = ProjectServerXsd.ProjectServer2014Namespace, IsReference = true)]
    public class LanguageFileAssignmentInfo : ExtensibleDataObjectBase
    {
        [DataMember]
        public Guid LanguageFileId { get; set; }
		
		[DataMember]
        public int ProjectPhaseId { get; set; }
		
		[DataMember]
        public DateTime? DueDate { get; set; }
		
		[DataMember]
        public string[] AssigneeProjectUsers { get; set; }
    }
}
