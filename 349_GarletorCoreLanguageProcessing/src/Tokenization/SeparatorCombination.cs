using System.Runtime.Serialization;

namespace Garletor.Core.LanguageProcessing.Tokenization
{
	/// <summary>
	/// A way of writing numbers: the characters that may group digits, and those that may mark the
	/// decimals.
	/// </summary>
	[DataContract(Namespace = "")]
	public class SeparatorCombination
	{
		public SeparatorCombination(string groupSeparators, string decimalSeparators, bool daisy)
		{
			GroupSeparators = groupSeparators;
			DecimalSeparators = decimalSeparators;
			Daisy = daisy;
		}

		[DataMember]
		public string GroupSeparators { get; set; }

		[DataMember]
		public string DecimalSeparators { get; set; }

		/// <summary>
		/// The flag given as the constructor's third argument; kept with the combination.
		/// </summary>
		[DataMember]
		public bool Daisy { get; set; }
	}
}
