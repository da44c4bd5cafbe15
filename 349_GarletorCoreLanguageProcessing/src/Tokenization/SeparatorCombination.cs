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
		public SeparatorCombination(string groupSeparators, string decimalSeparators, bool caseSensitive)
		{
			GroupSeparators = groupSeparators;
			DecimalSeparators = decimalSeparators;
			CaseSensitive = caseSensitive;
		}

		[DataMember]
		public string GroupSeparators { get; set; }

		[DataMember]
		public string DecimalSeparators { get; set; }

		/// <summary>
		/// Whether the separators are matched with their case.
		/// </summary>
		[DataMember]
		public bool CaseSensitive { get; set; }
	}
}
