using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A penalty of a search: how many points a match of that kind loses.
	/// </summary>
	[DataContract]
	public class Penalty
	{
		public Penalty()
		{
		}

		public Penalty(PenaltyType type, int malus)
		{
			PenaltyType = type;
			Malus = malus;
		}

		[DataMember]
		public PenaltyType PenaltyType { get; set; }

		[DataMember]
		public int Malus { get; set; }
	}
}
