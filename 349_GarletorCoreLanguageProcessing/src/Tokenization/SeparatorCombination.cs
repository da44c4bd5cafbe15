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

		/// <summary>A combination of the same separators, for an editor to change.</summary>
		public object Clone()
		{
			return new SeparatorCombination(GroupSeparators, DecimalSeparators, CaseSensitive);
		}

		/// <summary>Two combinations are equal when they have the same separators and case sensitivity.</summary>
		public override bool Equals(object obj)
		{
			return obj is SeparatorCombination other && GroupSeparators == other.GroupSeparators
				&& DecimalSeparators == other.DecimalSeparators && CaseSensitive == other.CaseSensitive;
		}

		public override int GetHashCode()
		{
			return ((GroupSeparators ?? string.Empty) + "\u0001" + DecimalSeparators).GetHashCode() ^ CaseSensitive.GetHashCode();
		}
	}
}
