using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A penalty that was applied to a match; filter penalties carry the filter's name.
	/// </summary>
	[DataContract]
	public class AppliedPenalty
	{
		public AppliedPenalty()
		{
		}

		public AppliedPenalty(PenaltyType type, int malus)
		{
			Type = type;
			Malus = malus;
		}

		public AppliedPenalty(string filterName, int malus)
		{
			Type = PenaltyType.FilterPenalty;
			FilterName = filterName;
			Malus = malus;
		}

		[DataMember]
		public PenaltyType Type { get; set; }

		[DataMember]
		public int Malus { get; set; }

		[DataMember]
		public string FilterName { get; set; }
	}
}
