/*
 * Describes one project phase with an id, names, a description and an int Order. With no
 * DataMember Order set, members serialize alphabetically: CustomName, Description, Name, Order,
 * ProjectPhaseId.
 */
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
	[DataContract(Name = "ProjectPhaseInfo", Namespace = ProjectServerXsd.ProjectServer2014Namespace, IsReference = true)]
	public class ProjectPhaseInfo : ExtensibleDataObjectBase
	{
		[DataMember]
        public int ProjectPhaseId { get; set; }
		
		[DataMember]
        public string Name { get; set; }

		[DataMember]
        public string CustomName { get; set; }

		[DataMember]
        public string Description { get; set; }
		
		[DataMember]
        public int Order { get; set; }
	}
}
