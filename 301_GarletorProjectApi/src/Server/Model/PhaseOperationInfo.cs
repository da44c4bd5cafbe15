using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// Holds no extension data, so members unknown to this version are
	/// dropped on a round trip.
	/// </summary>
	[DataContract(Name = "PhaseOperationInfo", IsReference = true)]
	public class PhaseOperationInfo
	{
		[DataMember]
        public string Comment { get; set; }
		
		[DataMember]
        public LanguageFilePhaseInfo[] LanguageFilePhases { get; set; }
	}
}
