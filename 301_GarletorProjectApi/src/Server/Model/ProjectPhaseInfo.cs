using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// Order is an int ranking of phases; ProjectPhaseId is what other contracts refer to.
	/// </summary>
	[DataContract(Name = "ProjectPhaseInfo", IsReference = true)]
	public class ProjectPhaseInfo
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
