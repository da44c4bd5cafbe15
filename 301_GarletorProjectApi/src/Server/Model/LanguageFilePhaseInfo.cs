using System;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// Pairs a phase id with a language file; ids are ints here but Guids for files.
	/// </summary>
	[DataContract(Name = "LanguageFilePhaseInfo", IsReference = true)]
	public class LanguageFilePhaseInfo
	{
		[DataMember]
        public int ProjectPhaseId { get; set; }
		
		[DataMember]
        public Guid LanguageFileId { get; set; }
	}
}
