using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How the fuzzy index trades recall for speed: how many candidates a search looks at.
	/// </summary>
	[DataContract]
	public class FuzzyIndexTuningSettings
	{
		public FuzzyIndexTuningSettings()
		{
			MinScoreIncrease = 0;
			MinSearchVectorLengthSourceWordIndex = 0;
			MinSearchVectorLengthSourceCharIndex = 0;
			MinSearchVectorLengthTargetWordIndex = 0;
			MinSearchVectorLengthTargetCharIndex = 0;
		}

		[DataMember]
		public int MinScoreIncrease { get; set; }

		[DataMember]
		public int MinSearchVectorLengthSourceWordIndex { get; set; }

		[DataMember]
		public int MinSearchVectorLengthSourceCharIndex { get; set; }

		[DataMember]
		public int MinSearchVectorLengthTargetWordIndex { get; set; }

		[DataMember]
		public int MinSearchVectorLengthTargetCharIndex { get; set; }
	}
}
