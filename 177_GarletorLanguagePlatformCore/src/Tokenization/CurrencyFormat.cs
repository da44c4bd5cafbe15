using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// A currency the recognizer knows: its symbol, its category, where the symbol may stand and what may separate it
	/// from its amount.
	/// </summary>
	[DataContract]
	public class CurrencyFormat
	{
		public CurrencyFormat()
		{
			CurrencySymbolPositions = new List<CurrencySymbolPosition>();
		}

		[DataMember]
		public string Symbol { get; set; }

		[DataMember]
		public string Category { get; set; }

		[DataMember]
		public List<CurrencySymbolPosition> CurrencySymbolPositions { get; set; }

		/// <summary>The characters that may stand between the symbol and its amount; null or empty where none.</summary>
		[DataMember]
		public List<char> Separators { get; set; }

		/// <summary>A format of the same symbol, category, positions and separators, for an editor to change.</summary>
		public object Clone()
		{
			return new CurrencyFormat
			{
				Symbol = Symbol, Category = Category, CurrencySymbolPositions = CurrencySymbolPositions?.ToList(), Separators = Separators?.ToList()
			};
		}
	}
}
